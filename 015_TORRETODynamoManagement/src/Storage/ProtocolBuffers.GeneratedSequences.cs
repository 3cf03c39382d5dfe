/*
 * Turns repeated fields of protocol-buffer calibration and cuvette messages into lazily evaluated
 * F# sequences, each a small state machine run by GeneratedSequenceBase. The base calls
 * GenerateNext repeatedly: a return of 1 means LastGenerated holds a new item, and 0 means the
 * source is exhausted and its enumerator has been disposed. The state field records where
 * iteration stands. CheckClose tells the base whether an enumerator may still be open, and Close
 * disposes whatever is open and marks the sequence finished. GetFreshEnumerator starts every new
 * enumeration at state 0 over the same message, so each pass re-reads the source, while a separate
 * function object parses legacy measurement timestamps.
 */
namespace TORRETO.Dynamo.Management.Storage
{
  public static partial class ProtocolBuffers
  {
    internal sealed partial class InstrumentSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<double>
    {
      /// <summary>
      /// The base reads this after GenerateNext returns 1 and hands the value to the consumer as
      /// the current element.
      /// </summary>
      public override double LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<double> GetFreshEnumerator()
      {
        // Each new enumeration gets its own instance in state 0 that shares the same instrument,
        // so separate passes keep separate positions.
        return new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.InstrumentSequence(this.instrument, null, 0, 0.0);
      }
    }

    /// <summary>
    /// Yields every entry of the calibration's NormalizedVoltage collection in collection order,
    /// each passed through MeasurementUnits.addUnits. States: 0 not started, 1 enumerator just
    /// obtained, 2 an item has been yielded, 3 finished with the enumerator disposed.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NormalizedVoltageSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<double>
    {
      /// <summary>
      /// Only dereferenced on the first GenerateNext call from state 0, so a null message fails
      /// there rather than at construction.
      /// </summary>
      public TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity;

      /// <summary>
      /// Null before the first call and set back to null when GenerateNext reaches the end.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<double> enumerator;

      /// <summary>
      /// Holds 0 to 3 as described on the class; GenerateNext, Close and CheckClose all branch on
      /// it, so a new state must be handled in all three.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;

      /// <summary>
      /// Reset to 0.0 when the sequence ends or is closed.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public double current;

      /// <summary>
      /// GetFreshEnumerator passes null, 0 and 0.0 to start from the beginning; the last three
      /// arguments otherwise place an instance at any point of the state machine.
      /// </summary>
      public NormalizedVoltageSequence(TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity, global::System.Collections.Generic.IEnumerator<double> enumerator, int state, double current)
      {
        this.turbidity = turbidity;
        this.enumerator = enumerator;
        this.state = state;
        this.current = current;
      }

      /// <summary>
      /// Trace over {0.2, 0.5}: call one opens the enumerator and yields 0.2 with state 2, call two
      /// yields 0.5, and call three finds MoveNext false, disposes the enumerator and returns 0
      /// with state 3. Later calls return 0 at once. The next parameter is never assigned.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<double> next)
      {
        if (this.state != 3)
        {
          if (this.state != 1)
          {
            if (this.state != 2)
            {
              // The collection is read here on the first call only, so it is enumerated lazily
              // rather than copied up front.
              this.enumerator = ((global::System.Collections.Generic.IEnumerable<double>) this.turbidity.NormalizedVoltage).GetEnumerator();
              this.state = 1;
            }
            if (this.enumerator.MoveNext())
            {
              double a = this.enumerator.Current;
              this.state = 2;
              this.current = global::TORRETO.FsUtilities.MeasurementUnits.addUnits(a);
              return 1;
            }
          }
          // State becomes 3 before Dispose, so even if disposal throws, the sequence is already
          // marked finished.
          this.state = 3;
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<double>>(this.enumerator);
          this.enumerator = null;
        }
        this.current = 0.0;
        return 0;
      }

      /// <summary>
      /// From state 0 nothing is open, so Close only marks the sequence finished. Otherwise state
      /// is set to 3 before Dispose. If Dispose throws, the loop still exits after one pass, and
      /// the caught exception is rethrown once the loop ends.
      /// </summary>
      public override void Close()
      {
        global::System.Exception exception = null;
        while (this.state != 3)
        {
          try
          {
            if (this.state != 0)
            {
              this.state = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<double>>(this.enumerator);
            }
            this.state = 3;
            this.current = 0.0;
          }
          catch (global::System.Exception ex)
          {
            exception = ex;
          }
        }
        if (exception == null)
          return;
        throw exception;
      }

      /// <summary>
      /// True only in states 1 and 2, where an enumerator may be open and Close has something to
      /// dispose.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.state)
          {
            case 0:
            case 3:
              return false;
            default:
              return true;
          }
        }
      }

      public override double LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<double> GetFreshEnumerator()
      {
        // Same turbidity message in a new state-0 instance, so each enumeration starts again from
        // the first NormalizedVoltage entry.
        return new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.NormalizedVoltageSequence(this.turbidity, null, 0, 0.0);
      }
    }

    /// <summary>
    /// Same state machine as NormalizedVoltageSequence, applied to the calibration's TurbidityData
    /// collection, with each entry passed through MeasurementUnits.addUnits before it is yielded.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TurbidityDataSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<double>
    {
      public TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<double> enumerator;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public double current;

      public TurbidityDataSequence(TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity, global::System.Collections.Generic.IEnumerator<double> enumerator, int state, double current)
      {
        this.turbidity = turbidity;
        this.enumerator = enumerator;
        this.state = state;
        this.current = current;
      }

      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<double> next)
      {
        if (this.state != 3)
        {
          if (this.state != 1)
          {
            if (this.state != 2)
            {
              // The only place TurbidityData is read, on the first call from state 0.
              this.enumerator = ((global::System.Collections.Generic.IEnumerable<double>) this.turbidity.TurbidityData).GetEnumerator();
              this.state = 1;
            }
            if (this.enumerator.MoveNext())
            {
              double a = this.enumerator.Current;
              this.state = 2;
              this.current = global::TORRETO.FsUtilities.MeasurementUnits.addUnits(a);
              return 1;
            }
          }
          // Marked finished before disposal so a throwing Dispose cannot leave the sequence
          // resumable.
          this.state = 3;
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<double>>(this.enumerator);
          this.enumerator = null;
        }
        this.current = 0.0;
        return 0;
      }

      public override void Close()
      {
        global::System.Exception exception = null;
        while (this.state != 3)
        {
          try
          {
            if (this.state != 0)
            {
              // Setting state 3 first ends the Close loop after one pass even when Dispose throws.
              this.state = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<double>>(this.enumerator);
            }
            this.state = 3;
            this.current = 0.0;
          }
          catch (global::System.Exception ex)
          {
            exception = ex;
          }
        }
        if (exception == null)
          return;
        throw exception;
      }

      public override bool CheckClose
      {
        get
        {
          switch (this.state)
          {
            case 0:
            case 3:
              return false;
            default:
              return true;
          }
        }
      }

      public override double LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<double> GetFreshEnumerator()
      {
        // A new state-0 instance over the same message restarts enumeration of TurbidityData.
        return new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.TurbidityDataSequence(this.turbidity, null, 0, 0.0);
      }
    }

    /// <summary>
    /// Maps the calibration's integer GoodData flags to booleans with the same four-state machine.
    /// Any non-zero value counts as true, so 0 gives false while 1, 7 and -1 all give true.
    /// </summary>
    [global::System.Serializable]
    internal sealed class GoodDataSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<bool>
    {
      public TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity;

      /// <summary>
      /// The source is enumerated as int even though the sequence yields bool; the conversion
      /// happens per element in GenerateNext.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<int> enumerator;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool current;

      public GoodDataSequence(TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration turbidity, global::System.Collections.Generic.IEnumerator<int> enumerator, int state, bool current)
      {
        this.turbidity = turbidity;
        this.enumerator = enumerator;
        this.state = state;
        this.current = current;
      }

      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<bool> next)
      {
        if (this.state != 3)
        {
          if (this.state != 1)
          {
            if (this.state != 2)
            {
              this.enumerator = ((global::System.Collections.Generic.IEnumerable<int>) this.turbidity.GoodData).GetEnumerator();
              this.state = 1;
            }
            if (this.enumerator.MoveNext())
            {
              int num = this.enumerator.Current;
              this.state = 2;
              // The conversion is a plain non-zero test, with no range check on the stored
              // integer.
              this.current = num != 0;
              return 1;
            }
          }
          this.state = 3;
          global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<int>>(this.enumerator);
          this.enumerator = null;
        }
        // After completion, current holds false, which is indistinguishable from a real false
        // flag; only the return value of 0 marks the end.
        this.current = false;
        return 0;
      }

      public override void Close()
      {
        global::System.Exception exception = null;
        while (this.state != 3)
        {
          try
          {
            if (this.state != 0)
            {
              this.state = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<int>>(this.enumerator);
            }
            this.state = 3;
            this.current = false;
          }
          catch (global::System.Exception ex)
          {
            exception = ex;
          }
        }
        if (exception == null)
          return;
        throw exception;
      }

      public override bool CheckClose
      {
        get
        {
          switch (this.state)
          {
            // States 1 and 2 may hold an open enumerator and report true.
            case 0:
            case 3:
              return false;
            default:
              return true;
          }
        }
      }

      public override bool LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<bool> GetFreshEnumerator()
      {
        // A restart shares the same turbidity message and re-reads GoodData from its first
        // element.
        return new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.GoodDataSequence(this.turbidity, null, 0, false);
      }
    }

    /// <summary>
    /// Flattens a cuvette's nested solvent offsets: for each SolventOffsets entry, in order, it
    /// yields one core SolventOffset per inner offset, carrying the outer entry's SolventName.
    /// States: 0 not started, 1 outer enumerator open with no inner one, 2 inner enumerator just
    /// opened, 3 inner enumerator has yielded, 4 finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SolventOffsetSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset>
    {
      public TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette cuvette;

      /// <summary>
      /// The outer entry currently being expanded; its SolventName is copied into every item built
      /// from its offsets, and CloseOffsets clears it.
      /// </summary>
      public TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets solventOffset;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets> solventEnumerator;

      /// <summary>
      /// Open only in states 2 and 3; CloseOffsets disposes it and sets it to null.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset> offsetEnumerator;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset current;

      public SolventOffsetSequence(TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette cuvette, TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets solventOffset, global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets> solventEnumerator, global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset> offsetEnumerator, int state, global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset current)
      {
        this.cuvette = cuvette;
        this.solventOffset = solventOffset;
        this.solventEnumerator = solventEnumerator;
        this.offsetEnumerator = offsetEnumerator;
        this.state = state;
        this.current = current;
      }

      /// <summary>
      /// Returns 1 when MoveNextOffset has built a new item in current, and 0 when both levels are
      /// exhausted. In state 3 it resumes the inner enumerator. State 2 first closes the inner
      /// enumerator and moves on to the next solvent. State 0 opens the outer enumerator.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset> next)
      {
        if (this.state == 4)
        {
          this.current = null;
          return 0;
        }
        if (this.state != 1)
        {
          if (this.state == 2)
          {
            this.CloseOffsets();
          }
          else if (this.state != 3)
          {
            // The cuvette's SolventOffsets field is read here only, on the first call.
            this.solventEnumerator = ((global::System.Collections.Generic.IEnumerable<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets>) this.cuvette.SolventOffsets).GetEnumerator();
            this.state = 1;
          }
          if (this.MoveNextOffset())
            return 1;
        }
        // Finishing disposes only the outer enumerator, because every path that reaches here has
        // already closed the inner one.
        this.state = 4;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets>>(this.solventEnumerator);
        this.solventEnumerator = null;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Example: solvents A with offsets [x, y], B with none, and C with [z] yield A/x, A/y and
      /// C/z. The empty list for B is skipped because its inner MoveNext fails at once,
      /// CloseOffsets runs, and the loop advances the outer enumerator.
      /// </summary>
      private bool MoveNextOffset()
      {
        // In state 3 the short-circuit skips MoveNextSolvent, so the outer enumerator only
        // advances once the current inner list is used up.
        while (this.state == 3 || this.MoveNextSolvent())
        {
          if (this.offsetEnumerator.MoveNext())
          {
            TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset offset = this.offsetEnumerator.Current;
            this.state = 3;
            // Offset and temperature each go through MeasurementUnits.addUnits, and a new core
            // object is built per offset.
            this.current = new global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset(this.solventOffset.SolventName, global::TORRETO.FsUtilities.MeasurementUnits.addUnits(offset.Offset), global::TORRETO.FsUtilities.MeasurementUnits.addUnits(offset.Temperature));
            return true;
          }
          // Drops back to state 1 and releases the inner enumerator before the loop asks for the
          // next solvent.
          this.CloseOffsets();
        }
        return false;
      }

      /// <summary>
      /// Opens the next solvent's Offsets enumerator and records that solvent, so its name is
      /// available for every offset it produces.
      /// </summary>
      private bool MoveNextSolvent()
      {
        if (!this.solventEnumerator.MoveNext())
          return false;
        this.solventOffset = this.solventEnumerator.Current;
        this.offsetEnumerator = ((global::System.Collections.Generic.IEnumerable<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset>) this.solventOffset.Offsets).GetEnumerator();
        this.state = 2;
        return true;
      }

      /// <summary>
      /// Sets state 1 before Dispose, so if disposal throws, the machine still counts the inner
      /// level as closed.
      /// </summary>
      private void CloseOffsets()
      {
        this.state = 1;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset>>(this.offsetEnumerator);
        this.offsetEnumerator = null;
        this.solventOffset = null;
      }

      /// <summary>
      /// Disposes the inner then the outer enumerator, setting state before each Dispose. If the
      /// inner Dispose throws, state is already 1, so the next loop pass disposes the outer one and
      /// reaches 4. The last caught exception is rethrown after the loop.
      /// </summary>
      public override void Close()
      {
        global::System.Exception exception1 = null;
        while (this.state != 4)
        {
          try
          {
            if (this.state != 0)
            {
              if (this.state != 1)
              {
                // Inner enumerator is open only in states 2 and 3.
                this.state = 1;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffset>>(this.offsetEnumerator);
              }
              this.state = 4;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<TORRETO.Dynamo.ProtocolBuffers.Cuvette.SolventOffsets>>(this.solventEnumerator);
            }
            this.state = 4;
            this.current = null;
          }
          catch (global::System.Exception ex)
          {
            exception1 = ex;
          }
        }
        if (exception1 == null)
          return;
        throw exception1;
      }

      /// <summary>
      /// True for states 1 to 3, where at least the outer enumerator may be open.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.state)
          {
            case 0:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }

      public override global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this.current; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::TORRETO.DynamoCore.Common.Cuvettes.SolventOffset> GetFreshEnumerator()
      {
        // Only the cuvette carries over; both enumerators, the current solvent and the item start
        // out null in state 0.
        return new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.SolventOffsetSequence(this.cuvette, null, null, null, 0, null);
      }
    }

    /// <summary>
    /// Stateless function object that turns a legacy measurement's Timestamp string into a
    /// DateTime.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TimestampParser : global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement, global::System.DateTime>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TimestampParser()
      {
      }

      public override global::System.DateTime Invoke(TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement meas)
      {
        // The format needs a four-digit year, two-digit month and day, a literal T, and 24-hour
        // hours, minutes and seconds with no separators. Any other shape throws FormatException,
        // and the result has Kind Unspecified.
        return global::System.DateTime.ParseExact(meas.Timestamp, "yyyyMMddTHHmmss", (global::System.IFormatProvider) global::System.Globalization.CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// One shared instance serves all callers, which works because the parser holds no state.
      /// </summary>
      internal static readonly global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.TimestampParser Instance = new global::TORRETO.Dynamo.Management.Storage.ProtocolBuffers.TimestampParser();
    }
  }
}
