/*
 * Defines the records carried by a stream of slices. A Slice holds a double time, a 64-bit alarm
 * word and a SlicePayload, a tagged union whose four cases each wrap one record: DataSlice,
 * AlarmSlice, TaskSlice or BlobSlice. Every type exposes read-only properties and implements
 * equality, ordering and hashing through F# core LanguagePrimitives helpers, so equal contents
 * give equal results. Ordering runs down the fields in declaration order, and a Slice falls
 * through to its payload, which orders by case tag before asking the wrapped record. Hash codes
 * fold fields in reverse order with one shared mixing step, and two uint-backed enums describe
 * task kinds and states.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.Streaming;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Slices {

  /// <summary>
  /// Record wrapping one array of doubles. Equality, ordering and hashing all go to F# generic
  /// structural operations on the array, so two slices holding different array instances with equal
  /// elements match.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DataSlice :
    IEquatable<DataSlice>, IStructuralEquatable,
    IComparable<DataSlice>, IComparable, IStructuralComparable {

    /// <summary>
    /// Backing store for sliceData, hidden from the debugger so only the property shows. The
    /// constructor keeps the caller's reference, so later writes to that array are visible through
    /// this slice and change its hash code and equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double[] _sliceData;
    
    /// <summary>
    /// Field index 0 tells F# reflection this is the record's first and only field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double[] sliceData { [DebuggerNonUserCode] get { return this._sliceData; } }

    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed away, which the
    /// reflection-based "%+A" formatting in ToString needs.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataSlice))]
    public DataSlice(double[] sliceData) {
      // No null check: a null array is stored as given and reaches the generic helpers used by
      // compare, equality and hashing.
      this._sliceData = sliceData;
    }

    public override string ToString() {
      // F# structured "%+A" formatting renders the record with its field names; the format object
      // is built anew on each call.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSlice, string>>(new PrintfFormat<FSharpFunc<DataSlice, string>, Unit, string, string, DataSlice>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Null sorts before any instance: a null obj gives 1. Two instances compare their arrays with
    /// the default F# generic comparer.
    /// </summary>
    public int CompareTo(DataSlice obj) {
      if (this != null) {
        if (obj != null) {
          double[] obj2 = this._sliceData;
          double[] obj3 = obj._sliceData;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, obj2, obj3);
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Casts and forwards. A null argument becomes a null DataSlice and yields 1, while an object
    /// of any other type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((DataSlice)obj);
    }

    /// <summary>
    /// Same result shape as the typed overload, but the caller's comparer is used for the arrays;
    /// this is the overload SlicePayload calls to pass its comparer down.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      DataSlice dataSlice = (DataSlice)obj;
      if (this != null) {
        if ((DataSlice)obj != null) {
          double[] obj2 = this._sliceData;
          double[] obj3 = dataSlice._sliceData;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, obj3);
        }
        return 1;
      } else if ((DataSlice)obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Mixing step shared by every hash here: h = constant + (fieldHash + (h &lt;&lt; 6) + (h
    /// &gt;&gt; 2)). With h starting at 0 both shifts add nothing, so the result is the constant
    /// plus the array's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._sliceData) + ((h << 6) + (h >> 2)));
        return h;
      }
      return 0;
    }

    /// <summary>
    /// Passes the F# generic equality comparer so this hash agrees with Equals(DataSlice, comp)
    /// when it is called with that same comparer.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares array contents through the given comparer. A null argument is unequal to an
    /// instance, and the else branch makes null equal only to null.
    /// </summary>
    public bool Equals(DataSlice obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          double[] obj2 = this._sliceData;
          double[] obj3 = obj._sliceData;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, obj2, obj3);
        }
        return false;
      } else {
        return obj == null;
      }
    }

    /// <summary>
    /// Only a DataSlice can match; another type or null gives false instead of throwing, unlike
    /// CompareTo(object).
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is DataSlice dataSlice) {
        return this.Equals(dataSlice, comp);
      }
      return false;
    }

    /// <summary>
    /// Uses the ER (equivalence-relation) form of F# equality, under which NaN equals NaN, so
    /// arrays holding NaN at the same positions are equal here.
    /// </summary>
    public bool Equals(DataSlice obj) {
      if (this != null) {
        if (obj != null) {
          double[] obj2 = this._sliceData;
          double[] obj3 = obj._sliceData;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(obj2, obj3);
        }
        return false;
      } else {
        return obj == null;
      }
    }

    /// <summary>
    /// Entry point for object.Equals; a non-DataSlice or null gives false.
    /// </summary>
    public sealed override bool Equals(object obj){
      if (obj is DataSlice dataSlice) {
        return this.Equals(dataSlice);
      }
      return false;
    }
  }


  /// <summary>
  /// Record of an integer alarm id and an on/off state. It orders by alarmId first and uses
  /// alarmState only to break ties, with false before true; equality needs both fields to match.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class AlarmSlice :
    IEquatable<AlarmSlice>, IStructuralEquatable,
    IComparable<AlarmSlice>, IComparable, IStructuralComparable {
    
    /// <summary>
    /// Alarm identifier and primary sort key.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int _alarmId;
    /// <summary>
    /// State flag and secondary sort key, counted as 1 for true and 0 for false in comparisons and
    /// hashing.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _alarmState;

    /// <summary>
    /// Field indexes 0 and 1 give F# reflection the record's field order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public int alarmId { [DebuggerNonUserCode] get { return this._alarmId; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool alarmState { [DebuggerNonUserCode] get { return this._alarmState; } }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AlarmSlice))]
    public AlarmSlice(int alarmId, bool alarmState) {
      this._alarmId = alarmId;
      this._alarmState = alarmState;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlarmSlice, string>>(new PrintfFormat<FSharpFunc<AlarmSlice, string>, Unit, string, string, AlarmSlice>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Ids compare with (a &gt; b ? 1 : 0) - (a &lt; b ? 1 : 0), giving -1, 0 or 1 without the
    /// overflow a plain subtraction could hit; ids 3 and 7 give 0 - 1 = -1, which returns at once.
    /// </summary>
    public int CompareTo(AlarmSlice obj) {
      if (this != null) {
        if (obj != null) {
          IComparer comp = LanguagePrimitives.GenericComparer;
          int        num = this._alarmId;
          int        num2 = obj._alarmId;
          int        num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          comp = LanguagePrimitives.GenericComparer;
          // Ids tie, so the state decides: (5, true) against (5, false) gives 1 - 0 = 1, and equal
          // states give 0.
          bool boolean = this._alarmState;
          bool boolean2 = obj._alarmState;
          return (boolean ? 1 : 0) - (boolean2 ? 1 : 0);
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj) {
      return this.CompareTo((AlarmSlice)obj);
    }

    /// <summary>
    /// Gives the same result as the typed overload whatever comparer is passed, because both fields
    /// are compared with plain arithmetic.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      AlarmSlice alarmSlice = (AlarmSlice)obj;
      if (this != null) {
        if ((AlarmSlice)obj != null) {
          int num = this._alarmId;
          int num2 = alarmSlice._alarmId;
          int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          bool boolean = this._alarmState;
          bool boolean2 = alarmSlice._alarmState;
          return (boolean ? 1 : 0) - (boolean2 ? 1 : 0);
        }
        return 1;
      } else if ((AlarmSlice)obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Folds alarmState first, then alarmId, the reverse of field order. With state true the first
    /// step leaves h = constant + 1; the id is then added to the constant together with (h &lt;&lt;
    /// 6) + (h &gt;&gt; 2) of that value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        h = -1640531527 + ((this._alarmState ? 1 : 0) + ((h << 6) + (h >> 2)));
        h = -1640531527 + (this._alarmId + ((h << 6) + (h >> 2)));
        return h;
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Plain field tests: the id must match before the state is looked at. Both Equals overloads
    /// use the same test, so they always agree for alarms.
    /// </summary>
    public bool Equals(AlarmSlice obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          if (this._alarmId == obj._alarmId) {
            return this._alarmState == obj._alarmState;
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      AlarmSlice alarmSlice = this;
      if (obj is AlarmSlice obj2) {
        return alarmSlice.Equals(obj2, comp);
      }
      return false;
    }

    public bool Equals(AlarmSlice obj) {
      if (this != null) {
        if (obj != null) {
          if (this._alarmId == obj._alarmId) {
            return this._alarmState == obj._alarmState;
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj) {
      if (obj is AlarmSlice obj2) {
        return this.Equals(obj2);
      }
      return false;
    }
  }


  /// <summary>
  /// Record describing a task: two unsigned ids, a TaskType, a TaskStatus and a byte array.
  /// Equality checks the four scalar fields in order and only then compares blob contents
  /// structurally.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class TaskSlice :
    IEquatable<TaskSlice>, IStructuralEquatable,
    IComparable<TaskSlice>, IComparable, IStructuralComparable {
    
    /// <summary>
    /// First ordering key; a smaller value makes CompareTo return -1 immediately.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal uint _systemId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal uint _userId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TaskType _taskType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TaskStatus _status;
    /// <summary>
    /// Held by reference like DataSlice's array; its contents, not its identity, feed equality and
    /// hashing, so mutating it later changes both.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal byte[] _blob;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public uint systemId { [DebuggerNonUserCode] get { return this._systemId; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public uint userId { [DebuggerNonUserCode] get { return this._userId; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public TaskType taskType { [DebuggerNonUserCode] get { return this._taskType; } }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public TaskStatus status { [DebuggerNonUserCode] get { return this._status; } }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public byte[] blob { [DebuggerNonUserCode] get { return this._blob; } }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TaskSlice))]
    public TaskSlice(uint systemId, uint userId, TaskType taskType, TaskStatus status, byte[] blob) {
      this._systemId = systemId;
      this._userId = userId;
      this._taskType = taskType;
      this._status = status;
      this._blob = blob;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TaskSlice, string>>(new PrintfFormat<FSharpFunc<TaskSlice, string>, Unit, string, string, TaskSlice>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares systemId as unsigned values with the same -1/0/1 arithmetic as AlarmSlice. Only a
    /// negative result returns here; a 0 or 1 goes to Slices.eax along with both slices, and
    /// whatever that returns is the result.
    /// </summary>
    public int CompareTo(TaskSlice obj) {
      if (this != null) {
        if (obj != null) {
          IComparer comp = LanguagePrimitives.GenericComparer;
          uint      num = this._systemId;
          uint      num2 = obj._systemId;
          int       num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          return Slices.eax(this, obj, num3, null);
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj) {
      return this.CompareTo((TaskSlice)obj);
    }

    /// <summary>
    /// Same shape as the typed overload, but the caller's comparer is handed to Slices.eay together
    /// with the systemId result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      TaskSlice taskSlice = (TaskSlice)obj;
      if (this != null) {
        if ((TaskSlice)obj != null) {
          uint num = this._systemId;
          uint num2 = taskSlice._systemId;
          int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          return Slices.eay(comp, this, taskSlice, num3, null);
        }
        return 1;
      } else if ((TaskSlice)obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Folds blob, status, taskType, userId and systemId in that order, the reverse of declaration.
    /// Enums pass through uint to int, and the uint ids are cast to int, so in the default
    /// unchecked context an id of 4294967295 contributes -1.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._blob) + ((h << 6) + (h >> 2)));
        h = -1640531527 + ((int)((uint)this._status) + ((h << 6) + (h >> 2)));
        h = -1640531527 + ((int)((uint)this._taskType) + ((h << 6) + (h >> 2)));
        h = -1640531527 + ((int)this._userId + ((h << 6) + (h >> 2)));
        h = -1640531527 + ((int)this._systemId + ((h << 6) + (h >> 2)));
        return h;
      }
      return 0;
    }



    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Stops at the first unequal scalar, so the blob comparison, the costliest step, runs only
    /// when systemId, userId, taskType and status all match.
    /// </summary>
    public bool Equals(TaskSlice obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          if (this._systemId == obj._systemId) {
            if (this._userId == obj._userId) {
              if (this._taskType == obj._taskType) {
                if (this._status == obj._status) {
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _blob, obj._blob);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is TaskSlice taskSlice) {
        return this.Equals(taskSlice, comp);
      }
      return false;
    }

    /// <summary>
    /// Same chain as the comparer overload, ending in ER equality for the blob arrays.
    /// </summary>
    public bool Equals(TaskSlice obj) {
      if (this != null) {
        if (obj != null) {
          if (this._systemId == obj._systemId) {
            if (this._userId == obj._userId) {
              if (this._taskType == obj._taskType) {
                if (this._status == obj._status) {
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_blob, obj._blob);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj){
      if (obj is TaskSlice obj2) {
        return this.Equals(obj2);
      }
      return false;
    }
  }


  /// <summary>
  /// Record wrapping a single byte array; equality, ordering and hashing go to F# structural
  /// operations on the array, just as DataSlice does for doubles.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class BlobSlice :
    IEquatable<BlobSlice>, IStructuralEquatable,
    IComparable<BlobSlice>, IComparable, IStructuralComparable {
    
    /// <summary>
    /// Stored by reference; writing to the array after construction changes this slice's hash and
    /// equality.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal byte[] _blob;
    
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public byte[] blob { [DebuggerNonUserCode] get { return this._blob; } }

    [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BlobSlice))]
    public BlobSlice(byte[] blob) {
      this._blob = blob;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BlobSlice, string>>(new PrintfFormat<FSharpFunc<BlobSlice, string>, Unit, string, string, BlobSlice>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Null sorts first; two instances compare their byte arrays with the default F# generic
    /// comparer.
    /// </summary>
    public int CompareTo(BlobSlice obj) {
      if (this != null) {
        if (obj != null) {
          byte[] obj2 = this._blob;
          byte[] obj3 = obj._blob;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, obj2, obj3);
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj) {
      return this.CompareTo((BlobSlice)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
      BlobSlice blobSlice = (BlobSlice)obj;
      if (this != null) {
        if ((BlobSlice)obj != null) {
          byte[] obj2 = this._blob;
          byte[] obj3 = blobSlice._blob;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, obj3);
        }
        return 1;
      } else if ((BlobSlice)obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Only one field, so the hash is the constant plus the array's hash, as in DataSlice.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._blob) + ((h << 6) + (h >> 2)));
        return h;
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Null is equal only to null; otherwise the arrays are compared through the supplied comparer.
    /// </summary>
    public bool Equals(BlobSlice obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          byte[] obj2 = this._blob;
          byte[] obj3 = obj._blob;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, obj2, obj3);
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is BlobSlice blobSlice) {
        return this.Equals(blobSlice, comp);
      }
      return false;
    }

    /// <summary>
    /// ER equality on the byte arrays, matching DataSlice's typed Equals.
    /// </summary>
    public bool Equals(BlobSlice obj) {
      if (this != null) {
        if (obj != null) {
          byte[] obj2 = this._blob;
          byte[] obj3 = obj._blob;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(obj2, obj3);
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj) {
      if (obj is BlobSlice blobSlice) {
        return this.Equals(blobSlice);
      }
      return false;
    }
  }


  /// <summary>
  /// Tagged union with four cases: Data (tag 0), Alarm (1), Task (2) and Blob (3), each a nested
  /// subclass holding one record. Every switch below reads the tag, and tag order decides between
  /// different cases before any wrapped record is consulted.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  public abstract class SlicePayload :
    IEquatable<SlicePayload>, IStructuralEquatable,
    IComparable<SlicePayload>, IComparable, IStructuralComparable {
    /// <summary>
    /// Case number passed up by each subclass constructor; readonly, so a payload never changes
    /// case after it is built.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Case 0, wrapping a DataSlice. The constructor is internal, so code outside the assembly
    /// creates it through NewData.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(DataDebugView))]
    [SpecialName]
    public class Data : SlicePayload {
      /// <summary>
      /// Wrapped record, read by the comparison, equality and hash switches after they cast to this
      /// case.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DataSlice item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      internal Data(DataSlice item) : base(0) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DataSlice Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Case 1, wrapping an AlarmSlice; created through NewAlarm.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(AlarmDebugView))]
    [SpecialName]
    public class Alarm : SlicePayload {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly AlarmSlice item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      internal Alarm(AlarmSlice item) : base(1) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public AlarmSlice Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Case 2, wrapping a TaskSlice; created through NewTask.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(TaskDebugView))]
    [SpecialName]
    public class Task : SlicePayload {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly TaskSlice item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      internal Task(TaskSlice item) : base(2) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public TaskSlice Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Case 3, wrapping a BlobSlice; created through NewBlob.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(BlobDebugView))]
    [SpecialName]
    public class Blob : SlicePayload {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly BlobSlice item;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      internal Blob(BlobSlice item) : base(3) {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public BlobSlice Item { [DebuggerNonUserCode] get { return this.item; } }
    }

    /// <summary>
    /// Each case class passes its own fixed tag, 0 through 3.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
    [DebuggerNonUserCode]
    internal SlicePayload(int _tag) {
      this._tag = _tag;
    }

    /// <summary>
    /// Factory for case 0; the item is stored without a null check, and the same holds for the
    /// other factories.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SlicePayload NewData(DataSlice item) { return new Data(item); }

    /// <summary>
    /// Each Is property tests Tag against the number its case constructor passes; IsData is true
    /// only for tag 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsData {  [DebuggerNonUserCode]
      get { return this.Tag == 0; } }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static SlicePayload NewAlarm(AlarmSlice item) { return new Alarm(item); }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAlarm {  [DebuggerNonUserCode]
      get { return this.Tag == 1; } }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static SlicePayload NewTask(TaskSlice item) { return new Task(item); }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsTask {  [DebuggerNonUserCode]
      get { return this.Tag == 2; } }

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static SlicePayload NewBlob(BlobSlice item) { return new Blob(item); }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsBlob {  [DebuggerNonUserCode]
      get { return this.Tag == 3; } }

    /// <summary>
    /// Exposes _tag; the compare, equality and hash switches read it through this property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {  [DebuggerNonUserCode]
      get { return this._tag; } }

    /// <summary>
    /// Text shown by the DebuggerDisplay attributes on the union and its cases, built with the
    /// "%+0.8A" structured format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlicePayload, string>>(new PrintfFormat<FSharpFunc<SlicePayload, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlicePayload, string>>(new PrintfFormat<FSharpFunc<SlicePayload, string>, Unit, string, string, SlicePayload>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Different cases order by tag difference, so Alarm (1) against Blob (3) returns 1 - 3 = -2;
    /// callers must test the sign rather than expect -1. Matching cases hand off to the wrapped
    /// records with the default F# generic comparer.
    /// </summary>
    public int CompareTo(SlicePayload obj) {
      if (this != null) {
        if (obj != null) {
          int _tag = this._tag;
          int _tag2 = obj._tag;
          if (_tag == _tag2) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            switch (this.Tag) {
            case 1:
              Alarm alarm = (Alarm)this;
              Alarm alarm2 = (Alarm)obj;
              AlarmSlice alarmSlice = alarm.item;
              AlarmSlice alarmSlice2 = alarm2.item;
              return alarmSlice.CompareTo(alarmSlice2, comparer);
            case 2:
              Task task = (Task)this;
              Task task2 = (Task)obj;
              TaskSlice taskSlice = task.item;
              TaskSlice taskSlice2 = task2.item;
              return taskSlice.CompareTo(taskSlice2, comparer);
            case 3:
              Blob blob = (Blob)this;
              Blob blob2 = (Blob)obj;
              BlobSlice blobSlice = blob.item;
              BlobSlice blobSlice2 = blob2.item;
              return blobSlice.CompareTo(blobSlice2, comparer);
            // Data, tag 0, is handled by the default branch.
            default:
              Data data = (Data)this;
              Data data2 = (Data)(object)obj;
              DataSlice dataSlice = data.item;
              DataSlice dataSlice2 = data2.item;
              return dataSlice.CompareTo(dataSlice2, comparer);
            }
          }
          return _tag - _tag2;
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj) {
      return this.CompareTo((SlicePayload)obj);
    }

    /// <summary>
    /// Same logic with the caller's comparer passed on to the wrapped record; for TaskSlice that
    /// comparer continues to Slices.eay.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      SlicePayload slicePayload = (SlicePayload)obj;
      if (this != null) {
        if ((SlicePayload)obj != null) {
          int _tag = this._tag;
          int _tag2 = slicePayload._tag;
          if (_tag == _tag2) {
            switch (this.Tag) {
            case 1:
              Alarm alarm = (Alarm)this;
              Alarm alarm2 = (Alarm)slicePayload;
              AlarmSlice alarmSlice = alarm.item;
              AlarmSlice alarmSlice2 = alarm2.item;
              return alarmSlice.CompareTo(alarmSlice2, comp);
            case 2:
              Task task = (Task)this;
              Task task2 = (Task)slicePayload;
              TaskSlice taskSlice = task.item;
              TaskSlice taskSlice2 = task2.item;
              return taskSlice.CompareTo(taskSlice2, comp);
            case 3:
              Blob blob = (Blob)this;
              Blob blob2 = (Blob)slicePayload;
              BlobSlice blobSlice = blob.item;
              BlobSlice blobSlice2 = blob2.item;
              return blobSlice.CompareTo(blobSlice2, comp);
            default:
              Data data = (Data)this;
              Data data2 = (Data)slicePayload;
              DataSlice dataSlice = data.item;
              DataSlice dataSlice2 = data2.item;
              return dataSlice.CompareTo(dataSlice2, comp);
            }
          }
          return _tag - _tag2;
        }
        return 1;
      } else if ((SlicePayload)obj != null) {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Seeds h with the case tag before mixing in the item's hash, so equal records in different
    /// cases tend to hash apart. For Task, h = 2 and (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, giving
    /// the constant plus the item hash plus 128; Data starts from 0 and adds nothing.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        // No default branch: a tag outside 0 to 3 leaves h at 0.
        switch (this.Tag) {
        case 0:
          Data data = (Data)this;
          h = 0;
          h = -1640531527 + (data.item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
          break;
        case 1:
          Alarm alarm = (Alarm)this;
          h = 1;
          h = -1640531527 + (alarm.item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
          break;
        case 2:
          Task task = (Task)this;
          h = 2;
          h = -1640531527 + (task.item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
          break;
        case 3:
          Blob blob = (Blob)this;
          h = 3;
          h = -1640531527 + (blob.item.GetHashCode(comp) + ((h << 6) + (h >> 2)));
          break;
        }
        return h;
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Different tags are never equal; matching tags compare the wrapped records through the
    /// supplied comparer.
    /// </summary>
    public bool Equals(SlicePayload obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          int _tag = this._tag;
          int _tag2 = obj._tag;
          if (_tag == _tag2) {
            switch (this.Tag) {
            case 1:
              Alarm alarm = (Alarm)this;
              Alarm alarm2 = (Alarm)obj;
              AlarmSlice alarmSlice = alarm.item;
              AlarmSlice alarmSlice2 = alarm2.item;
              return alarmSlice.Equals(alarmSlice2, comp);
            case 2:
              Task task = (Task)this;
              Task task2 = (Task)obj;
              TaskSlice taskSlice = task.item;
              TaskSlice taskSlice2 = task2.item;
              return taskSlice.Equals(taskSlice2, comp);
            case 3:
              Blob blob = (Blob)this;
              Blob blob2 = (Blob)obj;
              BlobSlice blobSlice = blob.item;
              BlobSlice blobSlice2 = blob2.item;
              return blobSlice.Equals(blobSlice2, comp);
            default:
              Data data = (Data)this;
              Data data2 = (Data)obj;
              DataSlice dataSlice = data.item;
              DataSlice dataSlice2 = data2.item;
              return dataSlice.Equals(dataSlice2, comp);
            }
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is SlicePayload slicePayload) {
        return this.Equals(slicePayload, comp);
      }
      return false;
    }

    /// <summary>
    /// Calls each record's own typed Equals, so blob and double arrays are compared with ER
    /// equality on this path.
    /// </summary>
    public bool Equals(SlicePayload obj) {
      if (this != null) {
        if (obj != null) {
          int _tag = this._tag;
          int _tag2 = obj._tag;
          if (_tag == _tag2) {
            switch (this.Tag) {
            case 1:
              Alarm alarm = (Alarm)this;
              Alarm alarm2 = (Alarm)obj;
              return alarm.item.Equals(alarm2.item);
            case 2:
              Task task = (Task)this;
              Task task2 = (Task)obj;
              return task.item.Equals(task2.item);
            case 3:
              Blob blob = (Blob)this;
              Blob blob2 = (Blob)obj;
              return blob.item.Equals(blob2.item);
            default:
              Data data = (Data)this;
              Data data2 = (Data)obj;
              return data.item.Equals(data2.item);
            }
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj){
      if (obj is SlicePayload slicePayload) {
        return this.Equals(slicePayload);
      }
      return false;
    }

    /// <summary>
    /// Debugger proxy named by DebuggerTypeProxy on Data; it shows the wrapped record as Item
    /// instead of the hidden field.
    /// </summary>
    [SpecialName]
    internal class DataDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Data _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      public DataDebugView(Data obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DataSlice Item { [DebuggerNonUserCode]
        get {
          return this._obj.item; }
          }
    }

    /// <summary>
    /// Same proxy for the Alarm case.
    /// </summary>
    [SpecialName]
    internal class AlarmDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Alarm _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      public AlarmDebugView(Alarm obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public AlarmSlice Item { [DebuggerNonUserCode]
        get {
          return this._obj.item; }
          }
    }

    /// <summary>
    /// Same proxy for the Task case.
    /// </summary>
    [SpecialName]
    internal class TaskDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Task _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      public TaskDebugView(Task obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public TaskSlice Item { [DebuggerNonUserCode]
        get {
          return this._obj.item; }
          }
    }

    /// <summary>
    /// Same proxy for the Blob case.
    /// </summary>
    [SpecialName]
    internal class BlobDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Blob _obj;

      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlicePayload))]
      public BlobDebugView(Blob obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public BlobSlice Item { [DebuggerNonUserCode]
        get {
          return this._obj.item; }
          }
    }
  }


  /// <summary>
  /// Top-level record. Hashing always dereferences _slicePayload, and comparison and equality do so
  /// once time and alarms tie, so a Slice built with a null payload throws on those paths.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class Slice :
    IEquatable<Slice>, IStructuralEquatable,
    IComparable<Slice>, IComparable, IStructuralComparable {
    
    /// <summary>
    /// Time value compared as a double; NaN needs the special handling in CompareTo and Equals.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double _sliceTime;
    /// <summary>
    /// Unsigned 64-bit alarm word, the second ordering key; folded to 32 bits for hashing.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ulong _sliceAlarms;
    /// <summary>
    /// Payload union; see SlicePayload for how cases compare with each other.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SlicePayload _slicePayload;
    
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double sliceTime { [DebuggerNonUserCode] get { return this._sliceTime; } }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ulong sliceAlarms { [DebuggerNonUserCode] get { return this._sliceAlarms; } }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SlicePayload slicePayload { [DebuggerNonUserCode] get { return this._slicePayload; } }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Slice))]
    public Slice(double sliceTime, ulong sliceAlarms, SlicePayload slicePayload) {
      this._sliceTime = sliceTime;
      this._sliceAlarms = sliceAlarms;
      this._slicePayload = slicePayload;
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Slice, string>>(new PrintfFormat<FSharpFunc<Slice, string>, Unit, string, string, Slice>("%+A")).Invoke(this);
    }

    public int CompareTo(Slice obj) {
      if (this != null) {
        if (obj != null) {
          IComparer comp = LanguagePrimitives.GenericComparer;
          double    num = this._sliceTime;
          double    num2 = obj._sliceTime;
          // The chained ternary settles ordinary values directly. Only when none of <, > or ==
          // holds, which happens when either time is NaN, is the F# generic comparer asked for the
          // answer.
          int       num3 = ((num < num2) ? (-1) : ((num > num2) ? 1 : ((num == num2) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num, num2))));
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          comp = LanguagePrimitives.GenericComparer;
          ulong num4 = this._sliceAlarms;
          ulong num5 = obj._sliceAlarms;
          // Same -1/0/1 arithmetic applied to the unsigned alarm words, so a word with the top bit
          // set still sorts above 1 rather than turning negative.
          num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          comp = LanguagePrimitives.GenericComparer;
          SlicePayload slicePayload = this._slicePayload;
          SlicePayload slicePayload2 = obj._slicePayload;
          // The payload decides last, through its comparer overload with the default generic
          // comparer.
          return slicePayload.CompareTo(slicePayload2, comp);
        }
        return 1;
      } else if (obj != null) {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj) {
      return this.CompareTo((Slice)obj);
    }

    public int CompareTo(object obj, IComparer comp) {
      Slice slice = (Slice)obj;
      if (this != null) {
        if ((Slice)obj != null) {
          double num = this._sliceTime;
          double num2 = slice._sliceTime;
          // Here the supplied comparer settles NaN times and is then forwarded to the payload.
          int num3 = ((num < num2) ? (-1) : ((num > num2) ? 1 : ((num == num2) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num, num2))));
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          ulong num4 = this._sliceAlarms;
          ulong num5 = slice._sliceAlarms;
          num3 = ((num4 > num5) ? 1 : 0) - ((num4 < num5) ? 1 : 0);
          if (num3 < 0) {
            return num3;
          }
          if (num3 > 0) {
            return num3;
          }
          SlicePayload slicePayload = this._slicePayload;
          SlicePayload slicePayload2 = slice._slicePayload;
          return slicePayload.CompareTo(slicePayload2, comp);
        }
        return 1;
      } else if ((Slice)obj != null) {
        return -1;
      }
      return 0;
    }

    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int h = 0;
        // Payload first, then alarms, then time: the reverse of field order.
        h = -1640531527 + (this._slicePayload.GetHashCode(comp) + ((h << 6) + (h >> 2)));
        ulong num = this._sliceAlarms;
        // Folds 64 bits to 32 by XORing the low and high halves; 0x100000001 gives 1 ^ 1 = 0, so
        // words whose halves carry the same bits hash like 0.
        h = -1640531527 + (((int)num ^ (int)(num >> 32)) + ((h << 6) + (h >> 2)));
        // Time hashed last through the generic comparer rather than by a direct cast.
        h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this._sliceTime) + ((h << 6) + (h >> 2)));
        return h;
      }
      return 0;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(Slice obj, IEqualityComparer comp) {
      if (this != null) {
        if (obj != null) {
          // Plain ==, under which a NaN time never equals anything, including another NaN.
          if (_sliceTime == obj._sliceTime) {
            if (_sliceAlarms == obj._sliceAlarms) {
              SlicePayload slicePayload = this._slicePayload;
              SlicePayload slicePayload2 = obj._slicePayload;
              return slicePayload.Equals(slicePayload2, comp);
            }
            return false;
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if (obj is Slice slice) {
        return this.Equals(slice, comp);
      }
      return false;
    }

    public bool Equals(Slice obj) {
      if (this != null) {
        if (obj != null) {
          double num = this._sliceTime;
          double num2 = obj._sliceTime;
          // Two NaN times count as equal here (num != num holds only for NaN), so this overload
          // and the comparer overload differ when both times are NaN; alarms must match too before
          // the payload is compared.
          if (((num == num2) ? true : ((num != num) ? (num2 != num2) : false)) && _sliceAlarms == obj._sliceAlarms) {
            return _slicePayload.Equals(obj._slicePayload);
          }
          return false;
        }
        return false;
      } else {
        return obj == null;
      }
    }

    public sealed override bool Equals(object obj){
      if (obj is Slice slice) {
        return this.Equals(slice);
      }
      return false;
    }
  }


  /// <summary>
  /// Kinds of task recorded in TaskSlice, stored as uint. Unknown is 0, which is also the value of
  /// a default-initialised field.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public enum TaskType : uint {
    Unknown = 0u,
    Image = 1u,
    Barcode = 2u,
    Sqlite3Database = 3u,
    SwitchDelay = 4u,
    ElsData = 5u,
    Conductivity = 6u,
  }


  /// <summary>
  /// Task lifecycle states, uint-backed; TaskSlice compares them by value for equality and casts
  /// them through uint to int for hashing. Unknown, 0, is the default.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public enum TaskStatus : uint {
    Unknown = 0u,
    Pending = 1u,
    Running = 2u,
    Complete = 3u,
  }

}
