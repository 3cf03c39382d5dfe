/*
 * Models a measurement workflow as a tagged state in which every instance carries an integer tag.
 * Subclasses carry data only for tag 1 (a string), tag 6 (a finished result) and tag 7 (an error);
 * other tags are known only by their number. Equality, hashing and ordering first compare tags and
 * then compare the payload only when the tags match. Preset is a six-field immutable record whose
 * ordering compares its fields one after another, in declaration order, until one differs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public partial class PlateQuickMeasurementState : IEquatable<Shared.PlateQuickMeasurementState>, IStructuralEquatable, IComparable<Shared.PlateQuickMeasurementState>, IComparable, IStructuralComparable {
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPlateQuickMeasCollecting {
        // Each IsX test only reads Tag. The subclass constructors fix the tag through base(n), so
        // the runtime type and the tag always agree.
        [DebuggerNonUserCode] get => Tag == 4;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.PlateQuickMeasurementState PlateQuickMeasDoneCollecting {
        // Returns the object stored in _unique_PlateQuickMeasDoneCollecting instead of allocating
        // a new one. As a result, every access hands back the same reference for tag 5.
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get =>
          _unique_PlateQuickMeasDoneCollecting;
      }
      
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPlateQuickMeasDoneCollecting {
        [DebuggerNonUserCode] get => Tag == 5;
      }

      /// <summary>
      /// The case constructors are internal, so this factory is the public way to build a tag 6
      /// state. The item is stored exactly as given and is not checked.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      public static Shared.PlateQuickMeasurementState NewPlateQuickMeasFinished(
        Shared.PlateQuickMeasurementFinished item) => new Shared.PlateQuickMeasurementState.PlateQuickMeasFinished(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPlateQuickMeasFinished {
        [DebuggerNonUserCode] get => Tag == 6;
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static Shared.PlateQuickMeasurementState NewPlateQuickMeasError(
        Shared.PlateQuickMeasurementError item) => new Shared.PlateQuickMeasurementState.PlateQuickMeasError(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPlateQuickMeasError {
        [DebuggerNonUserCode] get => Tag == 7;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        // The integer behind every IsX test and every switch below. Its values also set the
        // cross-case ordering used by CompareTo.
        [DebuggerNonUserCode] get => _tag;
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // Backs the DebuggerDisplay attribute on each case class. It uses the precision-limited
        // %+0.8A format, while ToString uses plain %+A.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<Shared.PlateQuickMeasurementState,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Shared.PlateQuickMeasurementState,string>,Unit,string,string,Shared.PlateQuickMeasurementState>("%+A")).Invoke(this);

      /// <summary>
      /// Orders states first by tag and then by payload. For example, a tag 4 state compared with a
      /// tag 7 state returns 4 - 7 = -3. A null argument sorts below any instance, so the method
      /// returns 1.
      /// </summary>
      public int CompareTo(Shared.PlateQuickMeasurementState obj) {
        if (obj == null)
          return 1;
        int num = this._tag;
        int tag = obj._tag;
        // Plain subtraction is enough here because tags are small non-negative numbers, so the
        // difference cannot overflow.
        if (num != tag)
          return num - tag;
        // The generic comparer is created once and passed down, so that tag 6 and tag 7 payloads
        // compare structurally.
        IComparer comparer = LanguagePrimitives.GenericComparer;
        switch (this.Tag) {
          case 1:
            // The comparison is ordinal, so it depends on culture settings. A null string sorts
            // before any non-null string.
            return string.CompareOrdinal(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) this).item,
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) obj).item);
          case 6:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) this).item.CompareTo(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) obj).item, comparer);
          case 7:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) this).item.CompareTo(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) obj).item, comparer);
          default:
            // Tags with no payload that share the same tag have nothing left to compare, so they
            // count as equal.
            return 0;
        }
      }

      public int CompareTo(object obj) {
        // The direct cast throws InvalidCastException when the argument is not a state. A null
        // argument passes through and yields 1.
        return this.CompareTo((Shared.PlateQuickMeasurementState) obj);
      }

      /// <summary>
      /// Works like CompareTo(state), but uses the comparer the caller supplies for tag 6 and tag 7
      /// payloads. Tag 1 strings still compare ordinally and ignore comp.
      /// </summary>
      public int CompareTo(
        object obj,
        IComparer comp) {
        Shared.PlateQuickMeasurementState measurementState = (Shared.PlateQuickMeasurementState) obj;
        if (measurementState == null)
          return 1;
        int num = this._tag;
        int tag = measurementState._tag;
        if (num != tag)
          return num - tag;
        switch (this.Tag) {
          case 1:
            return string.CompareOrdinal(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) this).item,
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) measurementState).item);
          case 6:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) this).item.CompareTo(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) measurementState).item, comp);
          case 7:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) this).item.CompareTo(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) measurementState).item, comp);
          default:
            return 0;
        }
      }

      /// <summary>
      /// Mixes the tag into the payload hash. For tag 1, seed 1 gives (1&lt;&lt;6)+(1&gt;&gt;2) =
      /// 64. For tag 6 the term is 384+1 = 385, and for tag 7 it is 448+1 = 449. Each term is then
      /// added to the constant and to the payload hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        int seed;
        switch (this.Tag) {
          case 1:
            seed = 1;
            string item = ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) this).item;
            // A null tag 1 string hashes to 0 rather than throwing, which matches string.Equals
            // treating two nulls as equal.
            int itemHash = item == null ? 0 : item.GetHashCode();
            return -1640531527 + (itemHash + ((seed << 6) + (seed >> 2)));
          case 6:
            seed = 6;
            int finishedHash = ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) this).item.GetHashCode(comp);
            return -1640531527 + (finishedHash + ((seed << 6) + (seed >> 2)));
          case 7:
            seed = 7;
            int errorHash = ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) this).item.GetHashCode(comp);
            return -1640531527 + (errorHash + ((seed << 6) + (seed >> 2)));
          default:
            // Tags without a payload hash to the tag itself. Equal tags then give equal hashes,
            // which matches Equals returning true for them.
            return this._tag;
        }
      }

      /// <summary>
      /// Uses the same generic comparer as the structural overload, so both hash paths agree with
      /// Equals.
      /// </summary>
      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      public bool Equals(
        object obj,
        IEqualityComparer comp) {
        // Uses as instead of a cast, so an argument of another type gives false rather than an
        // exception.
        Shared.PlateQuickMeasurementState measurementState = obj as Shared.PlateQuickMeasurementState;
        if (measurementState == null)
          return false;
        if (this._tag != measurementState._tag)
          return false;
        switch (this.Tag) {
          case 1:
            // Tag 1 uses static string.Equals, which is ordinal and null-tolerant, and ignores
            // comp.
            return string.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) this).item,
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) measurementState).item);
          case 6:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) this).item.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) measurementState).item, comp);
          case 7:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) this).item.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) measurementState).item, comp);
          default:
            // Tags that are equal and carry no payload are equal with nothing more to check.
            return true;
        }
      }

      /// <summary>
      /// Same tag-then-payload logic as the structural overload. Here, though, tag 6 and tag 7
      /// payloads use their own Equals, not a supplied comparer.
      /// </summary>
      public bool Equals(Shared.PlateQuickMeasurementState obj) {
        if (obj == null)
          return false;
        if (this._tag != obj._tag)
          return false;
        switch (this.Tag) {
          case 1:
            return string.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) this).item,
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo) obj).item);
          case 6:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) this).item.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasFinished) obj).item);
          case 7:
            return ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) this).item.Equals(
              ((Shared.PlateQuickMeasurementState.PlateQuickMeasError) obj).item);
          default:
            return true;
        }
      }

      /// <summary>
      /// Routes through the typed Equals after a type test, so a null argument or one of another
      /// type returns false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.PlateQuickMeasurementState measurementState = obj as Shared.PlateQuickMeasurementState;
        if (measurementState != null)
          return this.Equals(measurementState);
        return false;
      }


      /// <summary>
      /// Case class for tag 1. Its field is hidden from the debugger, which instead shows Item
      /// through MissingInstrumentInfoDebugView and a summary through __DebugDisplay.
      /// </summary>
      [DebuggerTypeProxy(typeof(Shared.PlateQuickMeasurementState.MissingInstrumentInfoDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class PlateQuickMeasMissingInstrumentInfo : Shared.PlateQuickMeasurementState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;

        /// <summary>
        /// The constructor is internal, so outside code cannot build this case directly. base(1)
        /// fixes the tag that equality, hashing and ordering all switch on.
        /// </summary>
        [DebuggerNonUserCode]
        internal PlateQuickMeasMissingInstrumentInfo(string item)
          : base(1) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Case class for tag 6, built through NewPlateQuickMeasFinished. Its payload takes part in
      /// comparison, equality and hashing.
      /// </summary>
      [DebuggerTypeProxy(typeof(Shared.PlateQuickMeasurementState.FinishedDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class PlateQuickMeasFinished : Shared.PlateQuickMeasurementState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Shared.PlateQuickMeasurementFinished item;

        [DebuggerNonUserCode]
        internal PlateQuickMeasFinished(Shared.PlateQuickMeasurementFinished item)
          : base(6) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public Shared.PlateQuickMeasurementFinished Item {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Case class for tag 7, built through NewPlateQuickMeasError. It follows the same pattern as
      /// the tag 6 case.
      /// </summary>
      [DebuggerTypeProxy(typeof(Shared.PlateQuickMeasurementState.ErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      [Serializable]
      public class PlateQuickMeasError : Shared.PlateQuickMeasurementState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Shared.PlateQuickMeasurementError item;

        [DebuggerNonUserCode]
        internal PlateQuickMeasError(Shared.PlateQuickMeasurementError item)
          : base(7) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public Shared.PlateQuickMeasurementError Item {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      [SpecialName]
      internal class MissingInstrumentInfoDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo _obj;

        [DebuggerNonUserCode]
        public MissingInstrumentInfoDebugView(
          Shared.PlateQuickMeasurementState.PlateQuickMeasMissingInstrumentInfo obj) {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string Item {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      [SpecialName]
      internal class FinishedDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Shared.PlateQuickMeasurementState.PlateQuickMeasFinished _obj;

        [DebuggerNonUserCode]
        public FinishedDebugView(
          Shared.PlateQuickMeasurementState.PlateQuickMeasFinished obj) {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public Shared.PlateQuickMeasurementFinished Item {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      [SpecialName]
      internal class ErrorDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Shared.PlateQuickMeasurementState.PlateQuickMeasError _obj;

        [DebuggerNonUserCode]
        public ErrorDebugView(
          Shared.PlateQuickMeasurementState.PlateQuickMeasError obj) {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public Shared.PlateQuickMeasurementError Item {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }
    }

    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed partial class Preset : IEquatable<Shared.Preset>, IStructuralEquatable, IComparable<Shared.Preset>, IComparable, IStructuralComparable {
      /// <summary>
      /// The six internal fields back the public read-only properties in the same order: bze backs
      /// id and bzj backs wavelengthClass.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bze;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string bzf;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal DateTime bzg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.Workflow bzh;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.UserParameters bzi;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WavelengthClass bzj;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int id {
        get => this.bze;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name {
        get => this.bzf;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public DateTime date {
        get => this.bzg;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public Shared.Workflow workflow {
        get => this.bzh;
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public Shared.UserParameters userParameters {
        get => this.bzi;
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public Shared.WavelengthClass wavelengthClass {
        get => this.bzj;
      }

      /// <summary>
      /// Stores all six values as given, without checks, so null references are accepted. They then
      /// surface later in CompareTo, which calls methods on workflow, userParameters and
      /// wavelengthClass.
      /// </summary>
      public Preset(
        int id,
        string name,
        DateTime date,
        Shared.Workflow workflow,
        Shared.UserParameters userParameters,
        Shared.WavelengthClass wavelengthClass) {
        this.bze = id;
        this.bzf = name;
        this.bzg = date;
        this.bzh = workflow;
        this.bzi = userParameters;
        this.bzj = wavelengthClass;
      }

      public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Shared.Preset,string>,Unit,string,string,Shared.Preset>("%+A")).Invoke(this);


      /// <summary>
      /// Compares fields one after another in this order: id, name, date, workflow, userParameters,
      /// wavelengthClass. The first non-zero result decides. A null argument sorts lower, so the
      /// method returns 1.
      /// </summary>
      public int CompareTo(Shared.Preset obj) {
        if (obj == null)
          return 1;
        IComparer comparer = LanguagePrimitives.GenericComparer;
        int id1 = this.id;
        int id2 = obj.id;
        // Using (a > b) - (a < b) yields -1, 0 or 1 and cannot overflow. Plain subtraction would
        // overflow for id1 = int.MinValue and id2 = 1, giving a wrong sign.
        int result = (id1 > id2 ? 1 : 0) - (id1 < id2 ? 1 : 0);
        if (result != 0)
          return result;
        // Names compare ordinally, so "B" sorts before "a", because uppercase code points are
        // lower.
        result = string.CompareOrdinal(this.name, obj.name);
        if (result != 0)
          return result;
        // DateTime.Compare compares ticks only, so two dates with the same ticks but different
        // Kind count as equal.
        result = DateTime.Compare(this.date, obj.date);
        if (result != 0)
          return result;
        // These three fields are compared through their structural CompareTo with the generic
        // comparer. A null field on this instance throws NullReferenceException.
        result = this.workflow.CompareTo(obj.workflow, comparer);
        if (result != 0)
          return result;
        result = this.userParameters.CompareTo(obj.userParameters, comparer);
        if (result != 0)
          return result;
        return this.wavelengthClass.CompareTo(obj.wavelengthClass, comparer);
      }

      public int CompareTo(object obj) {
        // The direct cast throws InvalidCastException for any object that is not a Preset. A null
        // argument reaches the typed overload, which returns 1.
        return this.CompareTo((Shared.Preset) obj);
      }
    }
  }
}
