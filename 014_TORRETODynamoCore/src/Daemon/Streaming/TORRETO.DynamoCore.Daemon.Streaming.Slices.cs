/*
 * Holds the immutable records that carry received streaming data. A Slice puts a time and a 64-bit
 * alarm value on a SlicePayload, and the payload wraps one of three records: a DataSlice of
 * doubles, an AlarmSlice with an id and a state, or a TaskSlice with ids, a type, a status and a
 * byte blob. Each type has equality, hashing and ordering that walk its fields in a fixed order
 * and pass nested values to their own methods. Comparing two Slices therefore runs from time to
 * alarms to the payload case and then to the inner record. The IComparer and IEqualityComparer
 * overloads pass the caller's comparer down the chain, while the plain overloads use FSharp.Core's
 * generic comparers.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Daemon.Streaming
{
  /// <summary>
  /// <para>Collection of types used to represent received data</para>
  /// <para>[Warning] By design can be a 2GB object, so if needing to be serialized. Must make sure it can live in the LOH.</para>
  /// <para>[Warning] If deserializing a binary file such as <image/>. May require a Marker to better work with.</para>
  /// <para>[Info] Is a bagged collection, i.e List[Slice[Slice Payload]]</para>
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Slices
  {
    /// <summary>
    /// <para>Type for getting and forcing a payload</para>
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Slice : IEquatable<Slice>, IStructuralEquatable, IComparable<Slice>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// First ordering key; when one side is NaN, the comparer decides its order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _sliceTime;
      /// <summary>
      /// Second ordering key, used only when times tie; it is folded to 32 bits for hashing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ulong _sliceAlarms;
      /// <summary>
      /// Last tie-breaker for ordering and the first input to the hash; comparison, equality and
      /// hashing all call methods on it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SlicePayload _slicePayload;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double sliceTime => _sliceTime;
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ulong sliceAlarms => _sliceAlarms;
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public SlicePayload slicePayload => _slicePayload;
      /// <summary>
      /// Stores the three values as given, with no validation, so the payload instance is shared
      /// with the caller.
      /// </summary>
      public Slice(double sliceTime, ulong sliceAlarms, SlicePayload slicePayload)
      {
        this._sliceTime = sliceTime;
        this._sliceAlarms = sliceAlarms;
        this._slicePayload = slicePayload;
      }
      /// <summary>
      /// Formats the record through F# "%+A" structured printing.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Slice, string>>(new PrintfFormat<FSharpFunc<Slice, string>, Unit, string, string, Slice>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Lexicographic order where the first nonzero result wins. Example: times 1.5 and 2.0 return
      /// -1 without looking further. Equal times with alarms 3 and 7 also return -1. Only when both
      /// tie does the payload decide.
      /// </summary>
      public int CompareTo(Slice obj)
      {
        if (this == null)
        {
          if (obj == null)
          {
            return 0;
          }
          return -1;
        }
        // A null argument sorts below any instance.
        if (obj == null)
        {
          return 1;
        }
        IComparer comparer = GenericComparer;
        double time = _sliceTime;
        double otherTime = obj._sliceTime;
        // The three ordinary tests cover every pair of non-NaN doubles. Only when one side is NaN
        // do all three fail, and then the generic comparer decides. Example: 2.0 against 2.0 gives
        // 0 through the == test, while 2.0 against NaN reaches
        // GenericComparisonWithComparerIntrinsic.
        int num = time < otherTime ? -1 : (time > otherTime ? 1 : (time == otherTime ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, time, otherTime)));
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        // Plain unsigned comparison of the alarm values; no comparer is involved.
        num = _sliceAlarms < obj._sliceAlarms ? -1 : (_sliceAlarms > obj._sliceAlarms ? 1 : 0);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        comparer = GenericComparer;
        // Goes through the IStructuralComparable overload so that the same comparer reaches the
        // inner record and its arrays.
        return _slicePayload.CompareTo((object)obj._slicePayload, comparer);
      }
      public int CompareTo(object obj)
      {
        // Casts without a type check. A non-Slice argument throws InvalidCastException, while null
        // becomes a null Slice and so compares as 1.
        return CompareTo((Slice)obj);
      }
      /// <summary>
      /// Same cascade as CompareTo(Slice), but the caller's comparer serves the NaN fallback and is
      /// passed on to the payload.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Slice slice = (Slice)obj;
        if (this == null)
        {
          if ((Slice)obj == null)
          {
            return 0;
          }
          return -1;
        }
        if ((Slice)obj == null)
        {
          return 1;
        }
        double time = _sliceTime;
        double otherTime = slice._sliceTime;
        int num = time < otherTime ? -1 : (time > otherTime ? 1 : (time == otherTime ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, time, otherTime)));
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        num = _sliceAlarms < slice._sliceAlarms ? -1 : (_sliceAlarms > slice._sliceAlarms ? 1 : 0);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        return _slicePayload.CompareTo((object)slice._slicePayload, comp);
      }
      /// <summary>
      /// Mixes the fields in the reverse of comparison order: payload, then alarms, then time. Each
      /// step adds the field hash, a fixed constant and a shifted copy of the running value
      /// (num&lt;&lt;6 plus num&gt;&gt;2). The fields that feed Equals are the same ones that feed
      /// the hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // num is still 0 here, so the shift term is 0 and this step is just the constant plus
          // the payload hash.
          num = -1640531527 + (_slicePayload.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          ulong num3 = _sliceAlarms;
          // Folds the 64-bit alarms into 32 bits by XORing the low and high halves. Example:
          // 4294967299 has low half 3 and high half 1, giving 2.
          num = num2 + (((int)num3 ^ (int)(num3 >> 32)) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _sliceTime) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        // The generic equality comparer keeps this hash in line with the structural Equals
        // overloads.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Time and alarms are tested with ==, so a NaN time never matches in this overload. The
      /// payload test receives the caller's comparer. A null or non-Slice obj gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          Slice slice = obj as Slice;
          if (slice != null && _sliceTime == slice._sliceTime && _sliceAlarms == slice._sliceAlarms)
          {
            SlicePayload slicePayload = _slicePayload;
            SlicePayload other = slice._slicePayload;
            return slicePayload.Equals((object)other, comp);
          }
          return false;
        }
        return (obj == null);
      }
      public bool Equals(Slice obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            double time = _sliceTime;
            double otherTime = obj._sliceTime;
            // Counts two NaN times as equal, because x != x holds only for NaN, so a NaN-stamped
            // slice still equals itself under this overload.
            bool sameTime = time == otherTime || (time != time && otherTime != otherTime);
            if (sameTime && _sliceAlarms == obj._sliceAlarms)
            {
              return _slicePayload.Equals(obj._slicePayload);
            }
          }
          return false;
        }
        return (obj == null);
      }
      public sealed override bool Equals(object obj)
      {
        // Routes through the typed Equals, so NaN times count as equal here too; null or any
        // non-Slice obj gives false.
        Slice slice = obj as Slice;
        if (slice != null)
        {
          return Equals(slice);
        }
        return false;
      }
    }

    /// <summary>
    /// Union used to get Variant
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class SlicePayload : IEquatable<SlicePayload>, IStructuralEquatable, IComparable<SlicePayload>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The internal constructor keeps subclassing within this assembly; instances come from
      /// NewData, NewAlarm and NewTask.
      /// </summary>
      [DebuggerNonUserCode]
      internal SlicePayload()
      {
      }
      /// <summary>
      /// Case 0; Data is the lowest case in cross-case ordering.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static SlicePayload NewData(DataSlice item)
      {
        return new Data(item);
      }
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsData
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Data;
        }
      }
      /// <summary>
      /// Case 1.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static SlicePayload NewAlarm(AlarmSlice item)
      {
        return new Alarm(item);
      }
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsAlarm
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Alarm;
        }
      }
      /// <summary>
      /// Case 2; Task is the highest case in cross-case ordering.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static SlicePayload NewTask(TaskSlice item)
      {
        return new Task(item);
      }
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsTask
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Task;
        }
      }
      /// <summary>
      /// Worked out from the runtime subclass and not stored. Task gives 2, Alarm gives 1 and
      /// anything else gives 0, so Data is the fallback branch.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return (!(this is Task)) ? ((this is Alarm) ? 1 : 0) : 2;
        }
      }
      /// <summary>
      /// Feeds the DebuggerDisplay attribute on this class and its cases, using a different format
      /// string from ToString.
      /// </summary>
      [SpecialName, DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlicePayload, string>>(new PrintfFormat<FSharpFunc<SlicePayload, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlicePayload, string>>(new PrintfFormat<FSharpFunc<SlicePayload, string>, Unit, string, string, SlicePayload>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by case first and by content second. Any Data sorts before any Alarm, and any Alarm
      /// before any Task, whatever their contents.
      /// </summary>
      public int CompareTo(SlicePayload obj)
      {
        if (this == null)
        {
          if (obj == null)
          {
            return 0;
          }
          return -1;
        }
        if (obj == null)
        {
          return 1;
        }
        // The tag is worked out inline here, the same way Tag does it.
        int num = this is Task ? 2 : ((this is Alarm) ? 1 : 0);
        int num2 = obj is Task ? 2 : ((obj is Alarm) ? 1 : 0);
        if (num == num2)
        {
          IComparer comparer = GenericComparer;
          // The tags match, so casting obj to the same case cannot fail.
          if (this is Alarm)
          {
            Alarm alarm = (Alarm)this;
            Alarm otherAlarm = (Alarm)obj;
            return alarm.item.CompareTo((object)otherAlarm.item, comparer);
          }
          if (this is Task)
          {
            Task task = (Task)this;
            Task otherTask = (Task)obj;
            return task.item.CompareTo((object)otherTask.item, comparer);
          }
          Data data = (Data)this;
          Data otherData = (Data)obj;
          return data.item.CompareTo((object)otherData.item, comparer);
        }
        // The cross-case result is the tag difference, not just -1 or 1. Example: Task against
        // Data yields 2, and Data against Alarm yields -1.
        return num - num2;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((SlicePayload)obj);
      }
      /// <summary>
      /// Same ordering as CompareTo(SlicePayload), but the supplied comparer goes to the inner
      /// record.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        SlicePayload slicePayload = (SlicePayload)obj;
        if (this == null)
        {
          if ((SlicePayload)obj == null)
          {
            return 0;
          }
          return -1;
        }
        if ((SlicePayload)obj == null)
        {
          return 1;
        }
        int num = this is Task ? 2 : ((this is Alarm) ? 1 : 0);
        int num2 = slicePayload is Task ? 2 : ((slicePayload is Alarm) ? 1 : 0);
        if (num == num2)
        {
          if (this is Alarm)
          {
            Alarm alarm = (Alarm)this;
            Alarm otherAlarm = (Alarm)slicePayload;
            return alarm.item.CompareTo((object)otherAlarm.item, comp);
          }
          if (this is Task)
          {
            Task task = (Task)this;
            Task otherTask = (Task)slicePayload;
            return task.item.CompareTo((object)otherTask.item, comp);
          }
          Data data = (Data)this;
          Data otherData = (Data)slicePayload;
          return data.item.CompareTo((object)otherData.item, comp);
        }
        return num - num2;
      }
      /// <summary>
      /// Seeds the hash with the case tag before mixing in the inner hash, so equal inner hashes in
      /// different cases give different results. Example: an Alarm starts from 1, which adds
      /// (1&lt;&lt;6)+(1&gt;&gt;2) = 64. A Task starts from 2 and adds 128. Data starts from 0 and
      /// adds nothing.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          if (this is Alarm)
          {
            Alarm alarm = (Alarm)this;
            num = 1;
            num = -1640531527 + (alarm.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          }
          if (this is Task)
          {
            Task task = (Task)this;
            num = 2;
            num = -1640531527 + (task.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          }
          Data data = (Data)this;
          num = 0;
          num = -1640531527 + (data.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Payloads of different cases are never equal. Same-case payloads compare their inner
      /// records with the given comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          SlicePayload slicePayload = obj as SlicePayload;
          if (slicePayload != null)
          {
            int num = this is Task ? 2 : ((this is Alarm) ? 1 : 0);
            int num2 = slicePayload is Task ? 2 : ((slicePayload is Alarm) ? 1 : 0);
            if (num == num2)
            {
              if (this is Alarm)
              {
                Alarm alarm = (Alarm)this;
                Alarm otherAlarm = (Alarm)slicePayload;
                return alarm.item.Equals((object)otherAlarm.item, comp);
              }
              if (this is Task)
              {
                Task task = (Task)this;
                Task otherTask = (Task)slicePayload;
                return task.item.Equals((object)otherTask.item, comp);
              }
              Data data = (Data)this;
              Data otherData = (Data)slicePayload;
              return data.item.Equals((object)otherData.item, comp);
            }
            return false;
          }
          return false;
        }
        return (obj == null);
      }
      /// <summary>
      /// Typed equality: after the case check, the inner record's own typed Equals decides.
      /// </summary>
      public bool Equals(SlicePayload obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num = this is Task ? 2 : ((this is Alarm) ? 1 : 0);
            int num2 = obj is Task ? 2 : ((obj is Alarm) ? 1 : 0);
            if (num == num2)
            {
              if (this is Alarm)
              {
                Alarm alarm = (Alarm)this;
                Alarm otherAlarm = (Alarm)obj;
                return alarm.item.Equals(otherAlarm.item);
              }
              if (this is Task)
              {
                Task task = (Task)this;
                Task otherTask = (Task)obj;
                return task.item.Equals(otherTask.item);
              }
              Data data = (Data)this;
              Data otherData = (Data)obj;
              return data.item.Equals(otherData.item);
            }
            return false;
          }
          return false;
        }
        return (obj == null);
      }
      public sealed override bool Equals(object obj)
      {
        // Null or any object that is not a SlicePayload gives false.
        SlicePayload slicePayload = obj as SlicePayload;
        if (slicePayload != null)
        {
          return Equals(slicePayload);
        }
        return false;
      }

      /// <summary>
      /// Data case. It holds a DataSlice in a readonly field exposed as Item, and the debugger
      /// shows it through DataDebugProxy.
      /// </summary>
      [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(DataDebugProxy))]
      public class Data : SlicePayload
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DataSlice item;
        [DebuggerNonUserCode]
        internal Data(DataSlice item)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public DataSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Alarm case, wrapping an AlarmSlice the same way.
      /// </summary>
      [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(AlarmDebugProxy))]
      public class Alarm : SlicePayload
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly AlarmSlice item;
        [DebuggerNonUserCode]
        internal Alarm(AlarmSlice item)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
        public AlarmSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Task case, wrapping a TaskSlice the same way.
      /// </summary>
      [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(TaskDebugProxy))]
      public class Task : SlicePayload
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TaskSlice item;
        [DebuggerNonUserCode]
        internal Task(TaskSlice item)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
        public TaskSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Debugger view for the Data case; it shows the wrapped record as Item in place of the
      /// hidden field.
      /// </summary>
      [SpecialName]
      internal class DataDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SlicePayload.Data _obj;
        [DebuggerNonUserCode]
        public DataDebugProxy(SlicePayload.Data obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public DataSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger view for the Alarm case.
      /// </summary>
      [SpecialName]
      internal class AlarmDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SlicePayload.Alarm _obj;
        [DebuggerNonUserCode]
        public AlarmDebugProxy(SlicePayload.Alarm obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
        public AlarmSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger view for the Task case.
      /// </summary>
      [SpecialName]
      internal class TaskDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SlicePayload.Task _obj;
        [DebuggerNonUserCode]
        public TaskDebugProxy(SlicePayload.Task obj)
        {
          this._obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
        public TaskSlice Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }

    /// <summary>
    /// <para>Sample type which can hold a rather small set of information</para>
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TaskSlice : IEquatable<TaskSlice>, IStructuralEquatable, IComparable<TaskSlice>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Primary ordering key; it is checked before CompareRemainingFields runs.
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
      /// Stored by reference with no copy. Later writes to the array show through blob and change
      /// equality, hashing and ordering.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal byte[] _blob;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public uint systemId => _systemId;
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public uint userId => _userId;
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public TaskType taskType => _taskType;
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public TaskStatus status => _status;
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public byte[] blob => _blob;
      /// <summary>
      /// Stores all five values as given, with no validation.
      /// </summary>
      public TaskSlice(uint systemId, uint userId, TaskType taskType, TaskStatus status, byte[] blob)
      {
        this._systemId = systemId;
        this._userId = userId;
        this._taskType = taskType;
        this._status = status;
        this._blob = blob;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TaskSlice, string>>(new PrintfFormat<FSharpFunc<TaskSlice, string>, Unit, string, string, TaskSlice>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Shared tail of both CompareTo overloads, used once systemId ties. It compares userId, then
      /// taskType, then status by their uint values, then the blob through FSharp.Core generic
      /// comparison with the given comparer. Example: with equal ids, taskType Image (1) against
      /// Barcode (2) returns -1 without looking at status or blob.
      /// </summary>
      private int CompareRemainingFields(TaskSlice other, IComparer comp)
      {
        int num = _userId < other._userId ? -1 : (_userId > other._userId ? 1 : 0);
        if (num != 0)
        {
          return num;
        }
        num = _taskType < other._taskType ? -1 : (_taskType > other._taskType ? 1 : 0);
        if (num != 0)
        {
          return num;
        }
        num = _status < other._status ? -1 : (_status > other._status ? 1 : 0);
        if (num != 0)
        {
          return num;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, _blob, other._blob);
      }
      /// <summary>
      /// Compares systemId here and passes the remaining fields, with the generic comparer, to
      /// CompareRemainingFields.
      /// </summary>
      public int CompareTo(TaskSlice obj)
      {
        if (this == null)
        {
          if (obj == null)
          {
            return 0;
          }
          return -1;
        }
        if (obj == null)
        {
          return 1;
        }
        int num = _systemId < obj._systemId ? -1 : (_systemId > obj._systemId ? 1 : 0);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        return CompareRemainingFields(obj, GenericComparer);
      }
      public int CompareTo(object obj)
      {
        return CompareTo((TaskSlice)obj);
      }
      /// <summary>
      /// Same as CompareTo(TaskSlice), except that the caller's comparer reaches the blob
      /// comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        TaskSlice taskSlice = (TaskSlice)obj;
        if (this == null)
        {
          if ((TaskSlice)obj == null)
          {
            return 0;
          }
          return -1;
        }
        if ((TaskSlice)obj == null)
        {
          return 1;
        }
        int num = _systemId < taskSlice._systemId ? -1 : (_systemId > taskSlice._systemId ? 1 : 0);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        return CompareRemainingFields(taskSlice, comp);
      }
      /// <summary>
      /// Hashes in reverse field order, blob first and systemId last. The blob hash comes from
      /// FSharp.Core's generic hash with the given comparer, and the uint and enum fields are cast
      /// to int.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, _blob) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)_status + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)_taskType + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)_userId + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)_systemId + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The four scalar fields are checked first and stop at the first mismatch. Only when all
      /// match is the blob compared, through the supplied comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          TaskSlice taskSlice = obj as TaskSlice;
          if (taskSlice != null && _systemId == taskSlice._systemId && _userId == taskSlice._userId && _taskType == taskSlice._taskType && _status == taskSlice._status)
          {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, _blob, taskSlice._blob);
          }
          return false;
        }
        return (obj == null);
      }
      /// <summary>
      /// Same field checks, but the blob goes through GenericEqualityERIntrinsic instead of a
      /// caller's comparer.
      /// </summary>
      public bool Equals(TaskSlice obj)
      {
        if (this != null)
        {
          if (obj != null && _systemId == obj._systemId && _userId == obj._userId && _taskType == obj._taskType && _status == obj._status)
          {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(_blob, obj._blob);
          }
          return false;
        }
        return (obj == null);
      }
      public sealed override bool Equals(object obj)
      {
        TaskSlice taskSlice = obj as TaskSlice;
        if (taskSlice != null)
        {
          return Equals(taskSlice);
        }
        return false;
      }
    }

    /// <summary>
    /// Sample union types
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public enum TaskType : uint
    {
      /// <summary>
      /// The zero member, which is also the value of a default TaskType; ordering in
      /// CompareRemainingFields follows these underlying numbers.
      /// </summary>
      Unknown = 0u,
      Image = 1u,
      Barcode = 2u,
      Sqlite3Database = 3u,
      SwitchDelay = 4u,
      ElsData = 5u,
      Conductivity = 6u
    }
    /// <summary>
    /// Sample union types
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public enum TaskStatus : uint
    {
      /// <summary>
      /// Values rise in the order listed, and CompareRemainingFields compares them by number, so
      /// Complete sorts after Running, which sorts after Pending.
      /// </summary>
      Unknown = 0u,
      Pending = 1u,
      Running = 2u,
      Complete = 3u
    }
    /// <summary>
    /// Sample type which can hold larger objects
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DataSlice : IEquatable<DataSlice>, IStructuralEquatable, IComparable<DataSlice>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The only field, held by reference with no copy; ordering, equality and hashing all hand
      /// this array to FSharp.Core's generic handling of double[].
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _sliceData;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double[] sliceData => _sliceData;
      public DataSlice(double[] sliceData)
      {
        this._sliceData = sliceData;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataSlice, string>>(new PrintfFormat<FSharpFunc<DataSlice, string>, Unit, string, string, DataSlice>("%+A")).Invoke(this);
      }
      public int CompareTo(DataSlice obj)
      {
        if (this == null)
        {
          if (obj == null)
          {
            return 0;
          }
          return -1;
        }
        if (obj == null)
        {
          return 1;
        }
        // The whole comparison is delegated to FSharp.Core with the generic comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(GenericComparer, _sliceData, obj._sliceData);
      }
      public int CompareTo(object obj)
      {
        return CompareTo((DataSlice)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        DataSlice dataSlice = (DataSlice)obj;
        if (this == null)
        {
          if ((DataSlice)obj == null)
          {
            return 0;
          }
          return -1;
        }
        if ((DataSlice)obj == null)
        {
          return 1;
        }
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, _sliceData, dataSlice._sliceData);
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // num is 0 here, so the result is just the constant plus the array hash.
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _sliceData) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          DataSlice dataSlice = obj as DataSlice;
          if (dataSlice != null)
          {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _sliceData, dataSlice._sliceData);
          }
          return false;
        }
        return (obj == null);
      }
      public bool Equals(DataSlice obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // Uses the ER intrinsic rather than a supplied comparer, matching the typed Equals in
            // TaskSlice.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_sliceData, obj._sliceData);
          }
          return false;
        }
        return (obj == null);
      }
      public sealed override bool Equals(object obj)
      {
        DataSlice dataSlice = obj as DataSlice;
        if (dataSlice != null)
        {
          return Equals(dataSlice);
        }
        return false;
      }
    }

    /// <summary>
    /// Sample type which can hold alarms
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AlarmSlice : IEquatable<AlarmSlice>, IStructuralEquatable, IComparable<AlarmSlice>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// First ordering key, compared as a signed int.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _alarmId;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _alarmState;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int alarmId => _alarmId;
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public bool alarmState => _alarmState;
      public AlarmSlice(int alarmId, bool alarmState)
      {
        this._alarmId = alarmId;
        this._alarmState = alarmState;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AlarmSlice, string>>(new PrintfFormat<FSharpFunc<AlarmSlice, string>, Unit, string, string, AlarmSlice>("%+A")).Invoke(this);
      }
      public int CompareTo(AlarmSlice obj)
      {
        if (this == null)
        {
          if (obj == null)
          {
            return 0;
          }
          return -1;
        }
        if (obj == null)
        {
          return 1;
        }
        // Orders by id, then by state; for bool, false sorts before true.
        int num = Operators.Compare<int>(_alarmId, obj._alarmId);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        return Operators.Compare<bool>(_alarmState, obj._alarmState);
      }
      public int CompareTo(object obj)
      {
        return CompareTo((AlarmSlice)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        AlarmSlice alarmSlice = (AlarmSlice)obj;
        if (this == null)
        {
          if ((AlarmSlice)obj == null)
          {
            return 0;
          }
          return -1;
        }
        if ((AlarmSlice)obj == null)
        {
          return 1;
        }
        int num = Operators.Compare<int>(_alarmId, alarmSlice._alarmId);
        if (num < 0)
        {
          return num;
        }
        if (num > 0)
        {
          return num;
        }
        return Operators.Compare<bool>(_alarmState, alarmSlice._alarmState);
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // State enters as 1 or 0 before the id. Example: with state true, num becomes the
          // constant plus 1. The id step then adds the id plus the shifted running value.
          num = -1640531527 + ((_alarmState ? 1 : 0) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_alarmId + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Both fields are plain values compared with ==, so this overload never uses the comparer
      /// argument.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          AlarmSlice alarmSlice = obj as AlarmSlice;
          if (alarmSlice != null && _alarmId == alarmSlice._alarmId && _alarmState == alarmSlice._alarmState)
          {
            return true;
          }
          return false;
        }
        return (obj == null);
      }
      public bool Equals(AlarmSlice obj)
      {
        if (this != null)
        {
          if (obj != null && _alarmId == obj._alarmId && _alarmState == obj._alarmState)
          {
            return true;
          }
          return false;
        }
        return (obj == null);
      }
      public sealed override bool Equals(object obj)
      {
        AlarmSlice alarmSlice = obj as AlarmSlice;
        if (alarmSlice != null)
        {
          return Equals(alarmSlice);
        }
        return false;
      }
    }
  }
}
