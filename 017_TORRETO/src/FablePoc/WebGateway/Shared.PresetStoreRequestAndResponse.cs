/*
 * Defines the request and response messages exchanged with a preset store, plus an experiment
 * record, and gives each of them ordering, equality and hashing by value. A request is either
 * SavePreset, carrying one Preset, or DeletePresets, carrying a list of integers. The Tag property
 * tells the two cases apart, and each comparison and equality method checks tags before it
 * compares payloads. The response has a single case that wraps a list of Preset values and is
 * built through NewPresets. Experiment orders its instances field by field and stops at the first
 * field that differs.
 */
namespace TORRETO.FablePoc.WebGateway {
public static partial class Shared {
public abstract partial class PresetStoreRequestMsg : System.IEquatable<PresetStoreRequestMsg>, System.Collections.IStructuralEquatable, System.IComparable<PresetStoreRequestMsg>, System.IComparable, System.Collections.IStructuralComparable {
/// <summary>Returns true if this is a DeletePresets, otherwise false.</summary>
[System.Diagnostics.DebuggerNonUserCode()]
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
public bool IsDeletePresets { [System.Diagnostics.DebuggerNonUserCode()]
get { return this is PresetStoreRequestMsg.DeletePresets;  } }
/// <summary>
/// Derives the case number from the runtime type: DeletePresets gives 1, and anything else,
/// including SavePreset, gives 0. The comparison and equality methods below use this number to keep
/// the cases apart before they cast to a concrete case.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode()]
[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
public int Tag { [System.Diagnostics.DebuggerNonUserCode()]
get { if (this is PresetStoreRequestMsg.DeletePresets) {
return 1;
}
else {
return 0;
}
} }
/// <summary>
/// Feeds the DebuggerDisplay attribute on each case class. It formats the value with the same
/// structured %A printer as ToString, but with a different format string.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
[System.Diagnostics.DebuggerNonUserCode()]
internal System.Object __DebugDisplay() {
  return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PresetStoreRequestMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PresetStoreRequestMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }
  /// <summary>
  /// Renders the case name and payload through FSharp.Core's structured %A formatting, so the text
  /// depends on how a Preset or an int list prints.
  /// </summary>
  public override string ToString() {
    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PresetStoreRequestMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PresetStoreRequestMsg, string>, Microsoft.FSharp.Core.Unit, string, string, PresetStoreRequestMsg>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Orders by Tag first, so every SavePreset (tag 0) sorts before every DeletePresets (tag 1),
  /// because 0 - 1 gives -1. When the tags are equal, the payloads are compared with FSharp.Core's
  /// generic comparer.
  /// </summary>
  public int CompareTo(PresetStoreRequestMsg obj) {
    if (this != null) {
      // A null argument sorts below any value, so a non-null instance returns 1 for it.
      if (obj != null) {
        int thisTag = this.Tag;
        int otherTag = obj.Tag;
        if (thisTag == otherTag) {
          System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          // With equal tags, the pattern match on this fixes the case, so casting obj to the same
          // case cannot fail.
          if (this is SavePreset savePreset) {
            SavePreset otherSave = (SavePreset) obj;
            return savePreset.item.CompareTo(otherSave.item, comp);
          }
          // Reaching here means this is not SavePreset. The two integer lists are compared element
          // by element, and a list that is a prefix of the other sorts first: [1; 2] sorts before
          // [1; 2; 3].
          DeletePresets deletePresets = (DeletePresets) this;
          DeletePresets otherDelete = (DeletePresets) obj;
          return deletePresets.item.CompareTo(otherDelete.item, comp);
        }
        else {
          // Tags are only 0 or 1, so the difference is -1 or 1 and cannot overflow.
          return thisTag - otherTag;
        }
      }
      else {
        return 1;
      }
    }
    else {
      if (obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
  }
  /// <summary>
  /// The cast throws InvalidCastException for an object of another type. A null obj casts to null
  /// and returns 1 through the typed overload.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((PresetStoreRequestMsg) obj);
  }
  /// <summary>
  /// Gives the same ordering as the typed overload, but compares payloads with the supplied
  /// comparer, so a caller doing a nested structural comparison keeps its comparer all the way
  /// down.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp) {
    PresetStoreRequestMsg other = (PresetStoreRequestMsg) obj;
    if (this != null) {
      if (other != null) {
        int thisTag = this.Tag;
        int otherTag = other.Tag;
        if (thisTag == otherTag) {
          if (this is SavePreset savePreset) {
            SavePreset otherSave = (SavePreset) other;
            return savePreset.item.CompareTo(otherSave.item, comp);
          }
          DeletePresets deletePresets = (DeletePresets) this;
          DeletePresets otherDelete = (DeletePresets) other;
          return deletePresets.item.CompareTo(otherDelete.item, comp);
        }
        else {
          return thisTag - otherTag;
        }
      }
      else {
        return 1;
      }
    }
    else {
      if (other != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
  }
  /// <summary>
  /// Adds a per-case seed to the payload hash so that the two cases hash differently even when
  /// their payload hashes match. For SavePreset the seed is 0, giving -1640531527 + h, where h is
  /// the Preset hash. For DeletePresets the seed 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64,
  /// giving -1640531527 + h + 64.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int hashed = 0;
      if (this is SavePreset savePreset) {
        hashed = 0;
        hashed = -1640531527 + (savePreset.item.GetHashCode(comp) + ((hashed <<6) + (hashed >>2)));
        return hashed;
      }
      DeletePresets deletePresets = (DeletePresets) this;
      hashed = 1;
      hashed = -1640531527 + (deletePresets.item.GetHashCode(comp) + ((hashed <<6) + (hashed >>2)));
      return hashed;
    }
    else {
      return 0;
    }
  }
  /// <summary>
  /// Hashes with FSharp.Core's generic equality comparer, so the payload is hashed by its contents
  /// rather than by reference.
  /// </summary>
  public sealed override int GetHashCode() {
    return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Returns true only when obj is a request of the same case whose payload is equal under the
  /// given comparer. An object of another type gives false rather than the cast exception that
  /// CompareTo(object) throws.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
    if (this != null) {
      PresetStoreRequestMsg result = obj as PresetStoreRequestMsg;
      if (result != null) {
        // The tag check comes first so that the casts in the branches below always match the case
        // of this.
        if (this.Tag == result.Tag) {
          if (this is SavePreset savePreset) {
            SavePreset otherSave = (SavePreset) result;
            return savePreset.item.Equals(otherSave.item, comp);
          }
          DeletePresets deletePresets = (DeletePresets) this;
          DeletePresets otherDelete = (DeletePresets) result;
          return deletePresets.item.Equals(otherDelete.item, comp);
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
      return obj == null;
    }
  }
  /// <summary>
  /// Typed equality without an outside comparer. SavePreset defers to Preset's own Equals.
  /// DeletePresets uses FSharp.Core's structural equality on the int lists, so two separately built
  /// lists [1; 2] and [1; 2] count as equal.
  /// </summary>
  public bool Equals(PresetStoreRequestMsg obj) {
    if (this != null) {
      if (obj != null) {
        if (this.Tag == obj.Tag) {
          if (this is SavePreset savePreset) {
            SavePreset otherSave = (SavePreset) obj;
            return savePreset.item.Equals(otherSave.item);
          }
          DeletePresets deletePresets = (DeletePresets) this;
          DeletePresets otherDelete = (DeletePresets) obj;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<int>>(deletePresets.item, otherDelete.item);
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
      return obj == null;
    }
  }
  /// <summary>
  /// Any object that is not a request, including null, gives false; anything else goes to the typed
  /// overload.
  /// </summary>
  public sealed override bool Equals(object obj) {
    PresetStoreRequestMsg result = obj as PresetStoreRequestMsg;
    if (result != null) {
      return this.Equals(result);
    }
    else {
      return false;
    }
  }
/// <exclude/>
[System.Serializable]
[System.Runtime.CompilerServices.SpecialName()]
[System.Diagnostics.DebuggerTypeProxy(typeof(PresetStoreRequestMsg.SavePresetDebugView))]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class SavePreset : PresetStoreRequestMsg {
  /// <summary>
  /// Payload of the save case. It is set once by the constructor and read through Item and the
  /// debugger proxy.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly Preset item;
  [System.Diagnostics.DebuggerNonUserCode()]
  internal SavePreset (Preset item) : base() {
    this.item = item;
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)][System.Diagnostics.DebuggerNonUserCode()]
  public Preset Item { [System.Diagnostics.DebuggerNonUserCode()]
get {
      return this.item;
    }
  }
}
/// <exclude/>
[System.Serializable]
[System.Runtime.CompilerServices.SpecialName()]
[System.Diagnostics.DebuggerTypeProxy(typeof(PresetStoreRequestMsg.DeletePresetsDebugView))]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class DeletePresets : PresetStoreRequestMsg {
  /// <summary>
  /// Integer list payload of the delete case. The field is readonly and an FSharpList cannot be
  /// changed after it is built, so the payload stays fixed for the life of the message.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly Microsoft.FSharp.Collections.FSharpList<int> item;
  [System.Diagnostics.DebuggerNonUserCode()]
  internal DeletePresets (Microsoft.FSharp.Collections.FSharpList<int> item) : base() {
    this.item = item;
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)][System.Diagnostics.DebuggerNonUserCode()]
  public Microsoft.FSharp.Collections.FSharpList<int> Item { [System.Diagnostics.DebuggerNonUserCode()]
get {
      return this.item;
    }
  }
}
/// <summary>
/// Debugger proxy named by DebuggerTypeProxy on SavePreset, so the debugger shows Item instead of
/// the hidden field.
/// </summary>
[System.Runtime.CompilerServices.SpecialName()]
internal class SavePresetDebugView {
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal SavePreset _obj;
  [System.Diagnostics.DebuggerNonUserCode()]
  public SavePresetDebugView (SavePreset obj) {
    this._obj = obj;
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)][System.Diagnostics.DebuggerNonUserCode()]
  public Preset Item { [System.Diagnostics.DebuggerNonUserCode()]
get {
      return this._obj.item;
    }
  }
}
/// <summary>
/// Debugger proxy for DeletePresets, so the debugger shows the integer list through Item instead of
/// the hidden field.
/// </summary>
[System.Runtime.CompilerServices.SpecialName()]
internal class DeletePresetsDebugView {
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal DeletePresets _obj;
  [System.Diagnostics.DebuggerNonUserCode()]
  public DeletePresetsDebugView (DeletePresets obj) {
    this._obj = obj;
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)][System.Diagnostics.DebuggerNonUserCode()]
  public Microsoft.FSharp.Collections.FSharpList<int> Item { [System.Diagnostics.DebuggerNonUserCode()]
get {
      return this._obj.item;
    }
  }
}
}

/// <summary>
/// Response that carries a list of Preset values. With only one case there is no tag dispatch, and
/// every comparison, hash and equality check goes straight to the list.
/// </summary>
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class PresetStoreResponseMsg : System.IEquatable<PresetStoreResponseMsg>, System.Collections.IStructuralEquatable, System.IComparable<PresetStoreResponseMsg>, System.IComparable, System.Collections.IStructuralComparable {
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly Microsoft.FSharp.Collections.FSharpList<Preset> item;
  /// <summary>
  /// The constructor is internal, so NewPresets is the public way to build a response.
  /// </summary>
  [System.Diagnostics.DebuggerNonUserCode()]
  internal PresetStoreResponseMsg (Microsoft.FSharp.Collections.FSharpList<Preset> item) {
    this.item = item;
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)][System.Diagnostics.DebuggerNonUserCode()]
  public Microsoft.FSharp.Collections.FSharpList<Preset> Item {[System.Diagnostics.DebuggerNonUserCode()]
 get {
      return this.item;
    }
  }
/// <summary>Builds a value of union case NewPresets</summary>
/// <exclude/>
/// <param name="item">The input object</param>
/// <returns>The union case value</returns>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
  public static PresetStoreResponseMsg NewPresets (Microsoft.FSharp.Collections.FSharpList<Preset> item) {
    return new PresetStoreResponseMsg(item);
  }
  /// <summary>
  /// Always 0, because this type has only one case.
  /// </summary>
  [System.Diagnostics.DebuggerNonUserCode()]
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag {[System.Diagnostics.DebuggerNonUserCode()]
 get {
      return 0;
    }
  }
[System.Runtime.CompilerServices.SpecialName]
[System.Diagnostics.DebuggerNonUserCode()]
internal System.Object __DebugDisplay() {
  return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PresetStoreResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PresetStoreResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }
  public override string ToString() {
    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<PresetStoreResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PresetStoreResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, PresetStoreResponseMsg>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Compares the wrapped lists element by element under the generic comparer, using each Preset's
  /// own comparison. An empty list sorts before any non-empty one.
  /// </summary>
  public int CompareTo(PresetStoreResponseMsg obj) {
    if (this != null) {
      if (obj != null) {
        PresetStoreResponseMsg _this = this;
        PresetStoreResponseMsg other = obj;
        System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_local = _this.item;
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_other = other.item;
        return i0_local.CompareTo(i0_other, comp);
      }
      else {
        return 1;
      }
    }
    else {
      if (obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
  }
  public int CompareTo(object obj) {
    return this.CompareTo((PresetStoreResponseMsg) obj);
  }
  /// <summary>
  /// The cast happens before the null checks, so an object of the wrong type throws
  /// InvalidCastException while null returns 1.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp) {
    PresetStoreResponseMsg _this = this;
    PresetStoreResponseMsg other = (PresetStoreResponseMsg) obj;
    if (this != null) {
      if ((PresetStoreResponseMsg) obj != null) {
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_local = _this.item;
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_other = other.item;
        return i0_local.CompareTo(i0_other, comp);
      }
      else {
        return 1;
      }
    }
    else {
      if ((PresetStoreResponseMsg) obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
  }
  /// <summary>
  /// Uses the same seed-0 formula as SavePreset: the result is -1640531527 plus the hash of the
  /// list under comp.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int hashed = 0;
      PresetStoreResponseMsg _this = this;
      hashed = 0;
      hashed = -1640531527 + (_this.item.GetHashCode(comp) + ((hashed <<6) + (hashed >>2)));
      return hashed;
    }
    else {
      return 0;
    }
  }
  public sealed override int GetHashCode() {
    return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Returns true only for another response whose list equals this one under the given comparer. An
  /// object of any other type gives false.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
    if (this != null) {
      PresetStoreResponseMsg result = obj as PresetStoreResponseMsg;
      if (result != null) {
        PresetStoreResponseMsg _this = this;
        PresetStoreResponseMsg other = result;
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_local = _this.item;
        Microsoft.FSharp.Collections.FSharpList<Preset> i0_other = other.item;
        return i0_local.Equals(i0_other, comp);
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  /// <summary>
  /// Two responses are equal when their Preset lists have the same length and equal elements in the
  /// same order.
  /// </summary>
  public bool Equals(PresetStoreResponseMsg obj) {
    if (this != null) {
      if (obj != null) {
        PresetStoreResponseMsg _this = this;
        PresetStoreResponseMsg other = obj;
        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<Preset>>(_this.item, other.item);
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  public sealed override bool Equals(object obj) {
    PresetStoreResponseMsg result = obj as PresetStoreResponseMsg;
    if (result != null) {
      return this.Equals(result);
    }
    else {
      return false;
    }
  }
}

[System.Serializable][Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed partial class Experiment : System.IEquatable<Experiment>, System.Collections.IStructuralEquatable, System.IComparable<Experiment>, System.IComparable, System.Collections.IStructuralComparable {
  /// <summary>
  /// Backing fields are set once by the constructor and read through the properties name, id, date,
  /// workflow and instType.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal string can;
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal int cao;
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal System.DateTime cap;
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Workflow caq;
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal InstrumentType car;
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
  public string name {
    get {
      return this.can;
    }
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
  public int id {
    get {
      return this.cao;
    }
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
  public System.DateTime date {
    get {
      return this.cap;
    }
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
  public Workflow workflow {
    get {
      return this.caq;
    }
  }
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
  public InstrumentType instType {
    get {
      return this.car;
    }
  }
  /// <summary>
  /// Stores the arguments as given, with no checks. A null name is accepted, and
  /// String.CompareOrdinal treats it as less than any string.
  /// </summary>
  public Experiment (string name, int id, System.DateTime date, Workflow workflow, InstrumentType instType) {
    this.can = name;
    this.cao = id;
    this.cap = date;
    this.caq = workflow;
    this.car = instType;
  }
  public override string ToString() {
    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Experiment, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Experiment, string>, Microsoft.FSharp.Core.Unit, string, string, Experiment>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Compares name, then id, then date, then workflow, then instType, and returns at the first
  /// non-zero result. For example, two experiments with the same name and ids 3 and 7 give -1
  /// without looking at date.
  /// </summary>
  public int CompareTo(Experiment obj) {
    if (this != null) {
      if (obj != null) {
        int nameOrder = 0;
        System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        // Ordinal comparison uses character codes rather than culture rules, so "Z" (90) sorts
        // before "a" (97). The result can be any negative or positive number, not just -1 or 1.
        nameOrder = System.String.CompareOrdinal(this.can, obj.can);
        if (nameOrder < 0) {
          return nameOrder;
        }
        else {
          if (nameOrder > 0) {
            return nameOrder;
          }
          else {
            comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            int idOrder = 0;
            int idCompare;
            // The three-way test keeps the result to -1, 0 or 1. Subtracting ids near int.MinValue
            // and int.MaxValue could overflow and invert the order.
            idCompare = this.cao < obj.cao ? -1 : (this.cao > obj.cao ? 1 : 0);
            idOrder = idCompare;
            if (idOrder < 0) {
              return idOrder;
            }
            else {
              if (idOrder > 0) {
                return idOrder;
              }
              else {
                comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                int dateOrder = 0;
                // DateTime.Compare looks only at tick counts, so two dates with the same ticks but
                // a different Kind compare equal here.
                dateOrder = System.DateTime.Compare(this.cap, obj.cap);
                if (dateOrder < 0) {
                  return dateOrder;
                }
                else {
                  if (dateOrder > 0) {
                    return dateOrder;
                  }
                  else {
                    comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    int workflowOrder = 0;
                    Workflow item1_1 = this.caq;
                    Workflow item2_1 = obj.caq;
                    // Workflow supplies its own comparison and receives the generic comparer.
                    workflowOrder = item1_1.CompareTo(item2_1, comparer);
                    if (workflowOrder < 0) {
                      return workflowOrder;
                    }
                    else {
                      if (workflowOrder > 0) {
                        return workflowOrder;
                      }
                      else {
                        comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        InstrumentType item1_2 = this.car;
                        InstrumentType item2_2 = obj.car;
                        // Last tie-breaker. Its result is returned as is, so experiments equal in
                        // all five fields give 0.
                        return item1_2.CompareTo(item2_2, comparer);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      else {
        return 1;
      }
    }
    else {
      if (obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
  }
  /// <summary>
  /// Throws InvalidCastException for an object that is not an Experiment. A null obj goes to the
  /// typed overload and gives 1.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((Experiment) obj);
  }
}
}
}
