/*
 * Tracks how far a measurement program has progressed and reports the percentage to a collection
 * actor, and picks a DlsAngle for a cuvette. StartProgress seeds WaitForProgress with a zero
 * Count. Each MeasProgress message goes through HandleProgressMessage, which binds an optional
 * stop ahead of UpdateProgress. UpdateProgress builds the next Count, works out the percentage,
 * sends a message only when the percentage rose, and returns the Count with that percentage
 * stored. ContinueWithCount passes a new Count back into WaitForProgress with the same
 * itemsPerMeasurement, makeMsg, recv and totalItems, so those settings and the latest Count are
 * the only state carried from step to step.
 */
namespace TORRETO.DynamoCore.Collection
{
  using Akkling;
  using Akkling.Persistence;
  using AkkaUtilities;
  using Microsoft.FSharp.Core;
  using System.Linq;
  using TORRETO.Analysis;
  using TORRETO.DataQuality;
  using TORRETO.DynamoCore.Calculation;
  using TORRETO.DynamoCore.Common;
  using static TORRETO.DynamoCore.Common.Cuvettes;
  using TORRETO.DynamoCore.Daemon;
  using TORRETO.DynamoCore.Instrument;
  using TORRETO.FsUtilities;
  using WAkka.Common;
  using static WAkka.EventSourced;
  using static WAkka.Simple;
  using TORRETO.DynamoCore.Collection;
  using Instrument = TORRETO.DynamoCore.Instrument;
  
  public static partial class MeasurementProgram
  {
    internal static partial class Progress
    {
      internal partial class MeasProgress : global::System.IEquatable<MeasurementProgram.Progress.MeasProgress>, global::System.Collections.IStructuralEquatable, global::System.IComparable<MeasurementProgram.Progress.MeasProgress>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Orders MeasProgress values by tag first and then, for two MeasNum values, by their item.
        /// The IComparer argument takes no part in the result.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
          // A direct cast, so an argument that is not a MeasProgress throws InvalidCastException
          // rather than returning a result.
          var x = (MeasurementProgram.Progress.MeasProgress)obj;
          if (this != null)
          {
            if ((MeasurementProgram.Progress.MeasProgress)obj != null)
            {
              // Cases with different tags are ordered by the tag difference alone, so no case
              // payload is ever looked at across cases.
              var c = this._tag;
              var c_ = x._tag;
              if (c == c_)
              {
                // Tag 3 is the MeasNum case, the only case here that carries data, so it is the
                // only one that needs a field comparison.
                if (this.Tag == 3)
                {
                  var y0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)this);
                  var z0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)x);
                  return y0.item.CompareTo(z0.item);
                }
                else
                {
                  return 0;
                }
              }
              else
              {
                // Returns the raw difference, not just its sign: tag 1 against tag 3 gives -2, and
                // callers should only test the sign.
                return c - c_;
              }
            }
            else
            {
              // A non-null value sorts after null, and two nulls compare equal further down.
              return 1;
            }
          }
          else
          {
            if ((MeasurementProgram.Progress.MeasProgress)obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }
        
        /// <summary>
        /// For MeasNum, the hash mixes the item into a seed of 3. Every other case hashes to its
        /// tag number, so equal values always give equal hashes.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
          if (this != null)
          {
            var i = 0;
            if (this.Tag == 3)
            {
              var x = ((MeasurementProgram.Progress.MeasProgress.MeasNum)this);
              i = 3;
              // Worked example: item 5 gives -1640531527 + 5 + (3 << 6) + (3 >> 2) = -1640531527 +
              // 5 + 192 + 0 = -1640531330.
              i = (-1640531527 + (x.item + ((i << 6) + (i >> 2))));
              return i;
            }
            else
            {
              return this._tag;
            }
          }
          else
          {
            return 0;
          }
        }
        
        /// <summary>
        /// Uses the F# generic equality comparer, so plain .NET hashing agrees with the structural
        /// Equals below.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Structural equality means the same tag and, for MeasNum, the same item. A value of
        /// another type never matches.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
          if (this != null)
          {
            var y = obj as MeasurementProgram.Progress.MeasProgress;
            if (y != null)
            {
              var c = this._tag;
              var c_ = y._tag;
              if (c == c_)
              {
                if (this.Tag == 3)
                {
                  var y0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)this);
                  var z0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)y);
                  return y0.item == z0.item;
                }
                else
                {
                  return true;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            // Two nulls count as equal.
            return (obj == null);
          }
        }
        /// <summary>
        /// Same rules as the structural overload, without the cast; HandleProgressMessage depends
        /// on this when it tests a message against StopProgress.
        /// </summary>
        public bool Equals(MeasurementProgram.Progress.MeasProgress obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              var c = this._tag;
              var c_ = obj._tag;
              if (c == c_)
              {
                if (this.Tag == 3)
                {
                  var y0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)this);
                  var z0 = ((MeasurementProgram.Progress.MeasProgress.MeasNum)obj);
                  return y0.item == z0.item;
                }
                else
                {
                  return true;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return (obj == null);
          }
        }
        /// <summary>
        /// Sends a typed argument to Equals(MeasProgress) and answers false for null or for any
        /// other type.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          var o = obj as MeasurementProgram.Progress.MeasProgress;
          if (o != null)
          {
            return Equals(o);
          }
          else
          {
            return false;
          }
        }
        
        /// <summary>
        /// The MeasNum case holds a single int. Its constructor passes tag 3 to the base, and every
        /// tag check in this file relies on that value.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementProgram.Progress.MeasProgress.MeasNumDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class MeasNum : MeasurementProgram.Progress.MeasProgress
        {
          /// <summary>
          /// The payload. UpdateProgress copies it into Count.numMeas, where it replaces the
          /// measurement number.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly int item;
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal MeasNum(int item) : 
                  base(3)
          {
            this.item = item;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal int Item
          {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
              return this.item;
            }
          }
        }
        /// <summary>
        /// Debugger proxy that shows MeasNum through its Item property, because the raw field is
        /// hidden from the debugger.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class MeasNumDebugView
        {
          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal MeasurementProgram.Progress.MeasProgress.MeasNum _obj;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public MeasNumDebugView(MeasurementProgram.Progress.MeasProgress.MeasNum obj) :
            base()
          {
            this._obj = obj;
          }
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public int Item
          {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
              return this._obj.item;
            }
          }
        }
      }
      /// <summary>
      /// Immutable progress record: items seen in the current measurement, the current measurement
      /// number, and the percentage computed on the previous update. Every update builds a new
      /// Count instead of changing this one.
      /// </summary>
      [global::System.Serializable]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class Count : global::System.IEquatable<MeasurementProgram.Progress.Count>, global::System.Collections.IStructuralEquatable, global::System.IComparable<MeasurementProgram.Progress.Count>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Reset to 0 whenever a MeasNum message arrives, and raised by 1 for tags 0, 1 and 2.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _numItems;
        /// <summary>
        /// Set from the MeasNum item. It weighs itemsPerMeasurement each in the percentage, and the
        /// message sent to recv carries this value plus 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _numMeas;
        /// <summary>
        /// Holds the percentage computed on the last update, whether or not that update sent
        /// anything. UpdateProgress compares the next percentage against it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _lastProgress;
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal int numItems
        {
          get
          {
            return this._numItems;
          }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal int numMeas
        {
          get
          {
            return this._numMeas;
          }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal double lastProgress
        {
          get
          {
            return this._lastProgress;
          }
        }
        internal Count(int numItems, int numMeas, double lastProgress)
        {
          this._numItems = numItems;
          this._numMeas = numMeas;
          this._lastProgress = lastProgress;
        }
        /// <summary>
        /// Formats the record with the F# %+A pattern, which prints field names along with their
        /// values.
        /// </summary>
        public override string ToString()
        {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Count, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<MeasurementProgram.Progress.Count, string>, global::Microsoft.FSharp.Core.Unit, string, string, Count>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic order: numItems first, then numMeas, then lastProgress. For example (2, 9,
        /// 90.0) sorts before (3, 0, 0.0), because numItems decides the order before numMeas is
        /// looked at.
        /// </summary>
        public int CompareTo(MeasurementProgram.Progress.Count obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              var c = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              var c_ = this._numItems;
              var c__ = obj._numItems;
              // Int32.CompareTo gives the sign used for the early return when the item counts
              // differ.
              var num1 = c_.CompareTo(c__);
              
              if (num1 < 0)
              {
                return num1;
              }
              else
              {
                if (num1 > 0)
                {
                  return num1;
                }
                else
                {
                  c = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                  c__ = this._numMeas;
                  var obj0 = obj._numMeas;
                  var num = c__.CompareTo(obj0);
                  
                  if (num < 0)
                  {
                    return num;
                  }
                  else
                  {
                    if (num > 0)
                    {
                      return num;
                    }
                    else
                    {
                      c = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                      var this0 = this._lastProgress;
                      var compareTo = obj._lastProgress;
                      
                      // The double field is compared with <, > and == first, which settles every
                      // ordinary value.
                      if (this0 < compareTo)
                      {
                        return -1;
                      }
                      else
                      {
                        if (this0 > compareTo)
                        {
                          return 1;
                        }
                        else
                        {
                          if ((this0 == compareTo))
                          {
                            return 0;
                          }
                          else
                          {
                            // Reached only when <, > and == are all false, which happens only when
                            // a NaN is involved. The ordering of NaN is then left to the F#
                            // generic comparer.
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(c, this0, compareTo);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }
        /// <summary>
        /// Direct cast, so a null argument sorts the receiver after it and a non-Count argument
        /// throws.
        /// </summary>
        public int CompareTo(object obj)
        {
          return CompareTo(((MeasurementProgram.Progress.Count)obj));
        }
        /// <summary>
        /// Same field order as the typed overload. The passed comparer is used only for the NaN
        /// case of lastProgress.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
          var y = (MeasurementProgram.Progress.Count)obj;
          if (this != null)
          {
            if ((MeasurementProgram.Progress.Count)obj != null)
            {
              var c = this._numItems;
              var c_ = y._numItems;
              var num1 = c.CompareTo(c_);
              
              if (num1 < 0)
              {
                return num1;
              }
              else
              {
                if (num1 > 0)
                {
                  return num1;
                }
                else
                {
                  c_ = this._numMeas;
                  var y_ = y._numMeas;
                  var num = c_.CompareTo(y_);
                  
                  if (num < 0)
                  {
                    return num;
                  }
                  else
                  {
                    if (num > 0)
                    {
                      return num;
                    }
                    else
                    {
                      var c_0 = this._lastProgress;
                      var y_0 = y._lastProgress;
                      
                      if (c_0 < y_0)
                      {
                        return -1;
                      }
                      else
                      {
                        if (c_0 > y_0)
                        {
                          return 1;
                        }
                        else
                        {
                          // An equality test on two doubles fails only for NaN, which then falls
                          // to the comparer below.
                          if ((c_0 == y_0))
                          {
                            return 0;
                          }
                          else
                          {
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c_0, y_0);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if ((MeasurementProgram.Progress.Count)obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }
        
        /// <summary>
        /// Mixes fields in reverse order, lastProgress first and numItems last. Each step computes
        /// i = -1640531527 + fieldHash + (i &lt;&lt; 6) + (i &gt;&gt; 2), so a field's position
        /// changes the result.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
          if (this != null)
          {
            var i = 0;
            // With i still 0, this first step reduces to the constant plus the hash of
            // lastProgress.
            i = (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._lastProgress) + ((i << 6) + (i >> 2))));
            i = (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this._numMeas) + ((i << 6) + (i >> 2))));
            i = (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<int>(comp, this._numItems) + ((i << 6) + (i >> 2))));
            return i;
          }
          else
          {
            return 0;
          }
        }
        public sealed override int GetHashCode()
        {
          return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Field-by-field equality on all three fields. The comparer argument is never consulted.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
          if (this != null)
          {
            var y = obj as MeasurementProgram.Progress.Count;
            if (y != null)
            {
              if (this._numItems == y._numItems)
              {
                if (this._numMeas == y._numMeas)
                {
                  // Plain == here, so a NaN lastProgress never matches, even against itself.
                  return this._lastProgress == y._lastProgress;
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return (obj == null);
          }
        }
        /// <summary>
        /// Typed equality used by Equals(object). It agrees with the overload above for ordinary
        /// doubles.
        /// </summary>
        public bool Equals(MeasurementProgram.Progress.Count obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (this._numItems == obj._numItems)
              {
                if (this._numMeas == obj._numMeas)
                {
                  var y = obj._lastProgress;
                  var this_ = this._lastProgress;
                  if (this_ == y)
                  {
                    return true;
                  }
                  else
                  {
                    // x != x holds only for NaN, so here two NaN lastProgress values count as
                    // equal, while NaN against a number does not.
                    if ((this_ != this_))
                    {
                      if ((y != y))
                      {
                        return true;
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return (obj == null);
          }
        }
        /// <summary>
        /// Any non-Count argument, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          var o = obj as MeasurementProgram.Progress.Count;
          if (o != null)
          {
            return Equals(o);
          }
          else
          {
            return false;
          }
        }
      }
      /// <summary>
      /// Continuation that takes the Count from one progress step and re-enters WaitForProgress
      /// with the unchanged settings, keeping the progress loop running with updated state.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ContinueWithCount<TResult, TSnapshot> : global::Microsoft.FSharp.Core.FSharpFunc<MeasurementProgram.Progress.Count, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>>>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ContinueWithCount(int itemsPerMeasurement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, double totalItems)
        {
          this.itemsPerMeasurement = itemsPerMeasurement;
          this.makeMsg = makeMsg;
          this.recv = recv;
          this.totalItems = totalItems;
        }
        /// <summary>
        /// The generic TResult and TSnapshot pass straight through, so the loop keeps the result
        /// and snapshot types of whoever started it.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>> Invoke(MeasurementProgram.Progress.Count newCount)
        {
          return MeasurementProgram.Progress.WaitForProgress<TResult, TSnapshot>(this.itemsPerMeasurement, this.makeMsg, this.recv, this.totalItems, newCount);
        }
        public int itemsPerMeasurement;
        public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg;
        public global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public double totalItems;
      }
      /// <summary>
      /// Final step of an update. It returns a copy of the new Count with lastProgress replaced by
      /// the freshly computed percentage.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnProgressCount : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Count, WAkka.Simple.SimpleExtra>>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnProgressCount(MeasurementProgram.Progress.Count newCount, double progress)
        {
          this.newCount = newCount;
          this.progress = progress;
        }
        /// <summary>
        /// Stores the percentage even when no message was sent, so the next comparison is always
        /// against the previous update's value.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
          return WAkka.Simple.actor.Return<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra>(new MeasurementProgram.Progress.Count(this.newCount._numItems, this.newCount._numMeas, this.progress));
        }
        public MeasurementProgram.Progress.Count newCount;
        public double progress;
      }
      /// <summary>
      /// Continuation that ignores its input and yields unit. UpdateProgress uses it to turn the
      /// send action into a unit-typed step.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnUnit : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra>>
      {
        /// <summary>
        /// Shared instance, because the continuation holds no state.
        /// </summary>
        internal static readonly MeasurementProgram.Progress.ReturnUnit Instance = new MeasurementProgram.Progress.ReturnUnit();
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnUnit()
        {
        }
        public override WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit _arg2)
        {
          return WAkka.Simple.actor.Return<global::Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra>(((global::Microsoft.FSharp.Core.Unit)null));
        }
      }
      /// <summary>
      /// One update step. It derives the next Count from the message, computes the percentage,
      /// sends a progress message only on a rise, and then yields the new Count.
      /// </summary>
      [global::System.Serializable]
      internal sealed class UpdateProgress : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra>>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UpdateProgress(int itemsPerMeasurement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, double totalItems, MeasurementProgram.Progress.Count count, MeasurementProgram.Progress.MeasProgress msg)
        {
          this.itemsPerMeasurement = itemsPerMeasurement;
          this.makeMsg = makeMsg;
          this.recv = recv;
          this.totalItems = totalItems;
          this.count = count;
          this.msg = msg;
        }
        /// <summary>
        /// The message tag decides the next Count, and the percentage is then computed from that
        /// Count, never from the old one.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
        {
          MeasurementProgram.Progress.Count x0;
          // Tags 0, 1, 2 and any tag not listed all add one item to the current measurement.
          switch (this.msg.Tag)
          {
            case 0:
              x0 = new MeasurementProgram.Progress.Count((this.count._numItems + 1), this.count._numMeas, this.count._lastProgress);
              break;
            case 1:
              x0 = new MeasurementProgram.Progress.Count((this.count._numItems + 1), this.count._numMeas, this.count._lastProgress);
              break;
            case 2:
            default:
              x0 = new MeasurementProgram.Progress.Count((this.count._numItems + 1), this.count._numMeas, this.count._lastProgress);
              break;
            case 3:
              {
                var n = ((MeasurementProgram.Progress.MeasProgress.MeasNum)this.msg);
                // MeasNum starts a new measurement. numItems goes back to 0 and numMeas takes the
                // item, so measurement 4 with 25 items per measurement restarts the base at 100
                // items.
                x0 = new MeasurementProgram.Progress.Count(0, n.item, this.count._lastProgress);
                break;
              }
            // Tag 4 keeps the Count as it is, so the percentage works out the same as before and
            // no message goes out.
            case 4:
              x0 = this.count;
              break;
          }
          
          MeasurementProgram.Progress.Count updatedCount = x0;
          // Percentage of all items done. The int product is divided by the double totalItems:
          // numMeas 2, itemsPerMeasurement 10, numItems 3 and totalItems 50 give 23 / 50 * 100 =
          // 46. With totalItems 0 the result is Infinity, or NaN when nothing is done yet.
          var progress = (updatedCount._numMeas * this.itemsPerMeasurement + updatedCount._numItems) / this.totalItems * 100;
          MeasurementProgram.Progress.ReturnProgressCount nextAction = new MeasurementProgram.Progress.ReturnProgressCount(updatedCount, progress);
          
          WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra> sendAction;
          // Sends only when the value is strictly higher than the previous one. A fall, such as
          // the one after a MeasNum reset, sends nothing but still lowers the stored lastProgress.
          if (progress > this.count._lastProgress)
          {
            // makeMsg gets the pair (numMeas + 1, progress), so measurement number 2 is reported
            // as 3. The send is bound to ReturnUnit so that both branches have the same unit type.
            sendAction = WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra>(MeasurementProgram.Progress.ReturnUnit.Instance, WAkka.Common.CommonActions.send<MeasurementTypes.CollectionMsg, WAkka.Simple.SimpleExtra>(this.recv, this.makeMsg.Invoke(new System.Tuple<int, double>(updatedCount._numMeas + 1, progress))));
          }
          else
          {
            // No-op action, so that bindBase can join both branches the same way.
            sendAction = WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
          }
          // The send (or no-op) action runs first, and its unit result then continues into
          // ReturnProgressCount.
          return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra>(nextAction, sendAction);
        }
        public int itemsPerMeasurement;
        public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg;
        public global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public double totalItems;
        public MeasurementProgram.Progress.Count count;
        public MeasurementProgram.Progress.MeasProgress msg;
      }
      /// <summary>
      /// Handler for one MeasProgress message, built around the current Count and the fixed
      /// progress settings.
      /// </summary>
      [global::System.Serializable]
      internal sealed class HandleProgressMessage : global::Microsoft.FSharp.Core.FSharpFunc<MeasurementProgram.Progress.MeasProgress, WAkka.Common.CommonActions.ActionBase<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra>>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal HandleProgressMessage(int itemsPerMeasurement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, double totalItems, MeasurementProgram.Progress.Count count)
        {
          this.itemsPerMeasurement = itemsPerMeasurement;
          this.makeMsg = makeMsg;
          this.recv = recv;
          this.totalItems = totalItems;
          this.count = count;
        }
        /// <summary>
        /// The update is always built. Only the action that runs before it depends on whether the
        /// message is StopProgress.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra> Invoke(MeasurementProgram.Progress.MeasProgress msg)
        {
          var update = new MeasurementProgram.Progress.UpdateProgress(this.itemsPerMeasurement, this.makeMsg, this.recv, this.totalItems, this.count, msg);
          var stopMsg = MeasurementProgram.Progress.MeasProgress.StopProgress;
          WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra> stopAction;
          // Uses structural equality, so any value equal to StopProgress matches, not just the
          // same instance.
          if (msg.Equals(stopMsg, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer))
          {
            stopAction = WAkka.Common.CommonActions.stop<Microsoft.FSharp.Core.Unit, WAkka.Simple.SimpleExtra>();
          }
          else
          {
            stopAction = WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
          }
          // The stop (or no-op) action is bound first, and its unit result continues into the
          // update. A stop message therefore still passes through UpdateProgress and its Count
          // logic.
          return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, MeasurementProgram.Progress.Count, WAkka.Simple.SimpleExtra>(update, stopAction);
        }
        public int itemsPerMeasurement;
        public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg;
        public global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public double totalItems;
        public MeasurementProgram.Progress.Count count;
      }
      
      /// <summary>
      /// Entry point of the loop. It fixes TResult as unit and uses no snapshot, then hands over to
      /// WaitForProgress.
      /// </summary>
      [global::System.Serializable]
      internal sealed class StartProgress : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal StartProgress(int itemsPerMeasurement, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, double totalItems)
        {
          this.itemsPerMeasurement = itemsPerMeasurement;
          this.makeMsg = makeMsg;
          this.recv = recv;
          this.totalItems = totalItems;
        }
        public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(global::Microsoft.FSharp.Core.Unit _arg5)
        {
          // Every counter starts at zero, and lastProgress 0 means any first positive percentage
          // is sent.
          var x0 = new MeasurementProgram.Progress.Count(0, 0, 0);
          return MeasurementProgram.Progress.WaitForProgress<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.NoSnapshotExtra>(this.itemsPerMeasurement, this.makeMsg, this.recv, this.totalItems, x0);
        }
        public int itemsPerMeasurement;
        public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg;
        public global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public double totalItems;
      }
      /// <summary>
      /// Continuation that ignores its unit input and yields the string "sent".
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReturnSent : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<global::System.String, WAkka.Simple.SimpleExtra>>
      {
        internal static readonly MeasurementProgram.Progress.ReturnSent Instance = new MeasurementProgram.Progress.ReturnSent();
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnSent()
        {
        }
        public override WAkka.Common.CommonActions.ActionBase<global::System.String, WAkka.Simple.SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit _arg4)
        {
          return WAkka.Simple.actor.Return<global::System.String, WAkka.Simple.SimpleExtra>("sent");
        }
      }
    }
    /// <summary>
    /// Marked AutoOpen, so its functions are reachable in this namespace without qualifying them by
    /// the module name.
    /// </summary>
    [global::Microsoft.FSharp.Core.AutoOpen]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static class Private
    {
      /// <summary>
      /// Chooses the DlsAngle for a cuvette. The hasEls flag overrides the cuvette entirely.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{1, 1})]
      internal static DaemonTypes.DlsAngle getDlsAngleFromCuvetteType(TORRETO.DynamoCore.Common.Cuvettes.Cuvette cuvette, bool hasEls)
      {
        // With hasEls set, the cuvette is not looked at, and the result is Backscatter.
        if (hasEls)
        {
          return DaemonTypes.DlsAngle.Backscatter;
        }
        else
        {
          // Without hasEls, the choice depends only on the tag of the cuvette id. Tags 2, 3 and 6
          // give Normal, while 0, 1, 4, 5, 7 and any other tag give Backscatter.
          switch (cuvette.cuvetteId.Tag)
          {
            case 0:
              return DaemonTypes.DlsAngle.Backscatter;
            case 1:
              return DaemonTypes.DlsAngle.Backscatter;
            case 2:
              return DaemonTypes.DlsAngle.Normal;
            case 3:
              return DaemonTypes.DlsAngle.Normal;
            case 4:
              return DaemonTypes.DlsAngle.Backscatter;
            case 5:
              return DaemonTypes.DlsAngle.Backscatter;
            case 6:
              return DaemonTypes.DlsAngle.Normal;
            case 7:
            default:
              return DaemonTypes.DlsAngle.Backscatter;
          }
        }
      }
    }
  }
}


namespace TORRETO.DynamoCore.Collection.Startup
{
  using Akkling;
  using Akkling.Persistence;
  using AkkaUtilities;
  using System.Linq;
  using TORRETO.Analysis;
  using TORRETO.DataQuality;
  using TORRETO.DynamoCore.Calculation;
  using TORRETO.DynamoCore.Common;
  using TORRETO.DynamoCore.Daemon;
  using TORRETO.DynamoCore.Instrument;
  using TORRETO.FsUtilities;
  using TORRETO.DynamoCore.Collection;
  using WAkka.Common;
  using static WAkka.EventSourced;
  using static WAkka.Simple;
  using Instrument = TORRETO.DynamoCore.Instrument;
  using Microsoft.FSharp.Core;
  using NLog;
  
  /// <summary>
  /// Shared static state for code in the Startup namespace: a named logger and an int field.
  /// </summary>
  internal static class MeasurementProgram
  {
    /// <summary>
    /// The logger is fetched by an explicit name string, so its log output is filed under that name
    /// whatever namespace holds this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::NLog.Logger logger = global::NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.MeasurementProgram");
    /// <summary>
    /// Starts at 0, and nothing here changes it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int init = 0;
  }
}
