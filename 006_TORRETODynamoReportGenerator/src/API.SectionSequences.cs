/*
 * Builds HTML paragraph sequences for report sections on top of FSharp.Core's
 * GeneratedSequenceBase, each resuming from an integer pc on every step. The sample, instrument,
 * size and molar-mass sequences each first yield a title paragraph and then one paragraph per
 * entry of a section held in the shared ReportModel. Sample and instrument fields are all read at
 * once into a list through a small FSharpFunc reader. Size and molar-mass rows are fetched one
 * index at a time. The pc value (0 start, 1 title yielded, 2 enumerator set up, 3 row yielded, 4
 * done) also tells Close and CheckClose whether an enumerator still needs disposing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Giraffe.ViewEngine;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Giraffe.ViewEngine.HtmlElements;

namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class API
  {
    internal sealed partial class an : GeneratedSequenceBase<XmlNode>
    {
      /// <summary>
      /// CheckClose is fixed at false, so callers never need to run Close for cleanup on this
      /// sequence.
      /// </summary>
      public override bool CheckClose => false;

      [DebuggerNonUserCode]
      public override XmlNode LastGenerated => this.current;

      /// <summary>
      /// Each new enumeration gets its own instance over the same model, so separate consumers
      /// never share progress.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<XmlNode> GetFreshEnumerator()
      {
        return new API.an(this.model, 0, null);
      }
    }

    /// <summary>
    /// Adapts a section to an F# function so ListModule.Map can turn indexes into field strings;
    /// Invoke(i) returns section.Field(i), and the section is held for the reader's lifetime.
    /// </summary>
    [Serializable]
    internal sealed class SampleFieldReader : FSharpFunc<int, string>
    {
      public ReportTypes.IReportSection section;

      [DebuggerNonUserCode]
      internal SampleFieldReader(ReportTypes.IReportSection section)
      {
        this.section = section;
      }

      public override string Invoke(int arg00)
      {
        return this.section.Field(arg00);
      }
    }

    /// <summary>
    /// Yields the "Sample" title paragraph, then one paragraph per sample-section field, each with
    /// an id taken from the text before the first colon.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ap : GeneratedSequenceBase<XmlNode>
    {
      /// <summary>
      /// Source of the sample section; it is read only once the sequence moves past its title.
      /// </summary>
      public API.ReportModel model;

      /// <summary>
      /// Enumerator over the already built field list; it is set only in states 2 and 3, which is
      /// what Close and CheckClose rely on.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<string> @enum;

      /// <summary>
      /// Progress marker: 0 before the title, 1 after the title, 2 while the field enumerator is
      /// being set up, 3 after yielding a field, 4 finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;

      /// <summary>
      /// The node handed out by the latest step and exposed through LastGenerated; it is cleared to
      /// null on finishing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;

      public ap(API.ReportModel model, IEnumerator<string> @enum, int pc, XmlNode current)
      {
        this.model = model;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Advances one step from pc. Returning 1 hands current out as the next element, and
      /// returning 0 ends the sequence; the ref parameter is never set because no nested sequence
      /// is spliced in.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        switch (this.pc)
        {
          case 1:
            ReportTypes.IReportSection section = this.model.content.sampleSection;
            int Length = section.Length;
            // All fields are read up front. With Length 3, the range 1..3 maps to Field(1),
            // Field(2) and Field(3) in one list before any field paragraph is yielded, so an
            // exception from Field surfaces on this step. Length 0 gives an empty range, and only
            // the title is produced.
            FSharpList<string> flist = ListModule.Map<int, string>(new API.SampleFieldReader(section), SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(1, 1, Length))));
            this.@enum = ((IEnumerable<string>) flist).GetEnumerator();
            // pc becomes 2 before NextField, so the held enumerator is visible to Close and
            // CheckClose from here on.
            this.pc = 2;
            return this.NextField();
          // State 2 persists only if the setup step did not complete; the next call then just
          // disposes and ends.
          case 2:
            return this.Finish();
          case 3:
            return this.NextField();
          // Already finished: repeated calls keep returning 0.
          case 4:
            this.current = null;
            return 0;
          default:
            // First call (pc 0) yields the title before touching the section, so a consumer that
            // stops after the title never reads any fields.
            this.pc = 1;
            this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._class.Invoke("section-title"), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke("Sample"), FSharpList<XmlNode>.Empty));
            return 1;
        }
      }

      /// <summary>
      /// Yields the next field or, when the list is exhausted, finishes; it serves both the first
      /// step after setup (pc 2) and every later step (pc 3).
      /// </summary>
      private int NextField()
      {
        if (!this.@enum.MoveNext())
          return this.Finish();
        string field = this.@enum.Current;
        this.pc = 3;
        // The id is the text up to the first colon, so "Weight: 2 g" gives id "Weight"; a field
        // without a colon uses its whole text as the id. The text goes into a Text node directly
        // rather than through str, so it is not passed through the encoding that str applies.
        this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._id.Invoke(field.Split(':')[0]), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(XmlNode.NewText(field), FSharpList<XmlNode>.Empty));
        return 1;
      }

      /// <summary>
      /// Moves to the terminal state, disposes the enumerator, drops it and the current node, and
      /// returns 0 to end the sequence.
      /// </summary>
      private int Finish()
      {
        this.pc = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
        this.@enum = null;
        this.pc = 4;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Runs when enumeration stops early. It loops until pc is 4 and disposes the enumerator only
      /// in states where one exists (not 0 or 1). Because pc is set to 4 before Dispose, a throwing
      /// Dispose still ends the loop after one pass. The exception is kept and rethrown once the
      /// state is final, with a RuntimeWrappedException unwrapped to the object actually thrown.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.pc != 4)
        {
          try
          {
            if (this.pc != 0 && this.pc != 1)
            {
              this.pc = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
            }
            this.pc = 4;
            this.current = null;
          }
          catch (Exception ex)
          {
            error = ex is RuntimeWrappedException wrapped ? (Exception) wrapped.WrappedException : ex;
          }
        }
        if (error != null)
          throw error;
      }

      /// <summary>
      /// True only in states 2 and 3, the ones that hold an open field enumerator.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 1:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override XmlNode LastGenerated => this.current;

      /// <summary>
      /// A fresh enumeration starts at pc 0 with no enumerator, so it yields the title again and
      /// rereads the fields.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<XmlNode> GetFreshEnumerator()
      {
        return new API.ap(this.model, null, 0, null);
      }
    }

    /// <summary>
    /// Same adapter as SampleFieldReader, built over the instrument section.
    /// </summary>
    [Serializable]
    internal sealed class InstrumentFieldReader : FSharpFunc<int, string>
    {
      public ReportTypes.IReportSection section;

      [DebuggerNonUserCode]
      internal InstrumentFieldReader(ReportTypes.IReportSection section)
      {
        this.section = section;
      }

      public override string Invoke(int arg00)
      {
        return this.section.Field(arg00);
      }
    }

    /// <summary>
    /// Mirrors the sample sequence for the instrument section under an "Instrument" title; its
    /// field paragraphs differ by going through str after the degree-sign replacement.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ar : GeneratedSequenceBase<XmlNode>
    {
      public API.ReportModel model;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<string> @enum;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;

      public ar(API.ReportModel model, IEnumerator<string> @enum, int pc, XmlNode current)
      {
        this.model = model;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        switch (this.pc)
        {
          case 1:
            // As in the sample sequence, every field from 1 to Length is read into the list before
            // the first one is yielded.
            ReportTypes.IReportSection section = this.model.content.instrumentSection;
            int Length = section.Length;
            FSharpList<string> flist = ListModule.Map<int, string>(new API.InstrumentFieldReader(section), SeqModule.ToList<int>(Operators.CreateSequence<int>(Operators.OperatorIntrinsics.RangeInt32(1, 1, Length))));
            this.@enum = ((IEnumerable<string>) flist).GetEnumerator();
            this.pc = 2;
            return this.NextField();
          case 2:
            return this.Finish();
          case 3:
            return this.NextField();
          case 4:
            this.current = null;
            return 0;
          default:
            // The title is produced without reading the instrument section.
            this.pc = 1;
            this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._class.Invoke("section-title"), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke("Instrument"), FSharpList<XmlNode>.Empty));
            return 1;
        }
      }

      private int NextField()
      {
        if (!this.@enum.MoveNext())
          return this.Finish();
        string field = this.@enum.Current;
        this.pc = 3;
        // Text written with str is HTML-encoded, so a literal "&#176;" would show up as the entity
        // text itself. Replacing it beforehand makes a real degree sign appear. The id is taken
        // from the unreplaced text, before the first colon.
        this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._id.Invoke(field.Split(':')[0]), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke(field.Replace("&#176;", "°")), FSharpList<XmlNode>.Empty));
        return 1;
      }

      /// <summary>
      /// Terminal step: the state becomes 4 before Dispose, so a throwing Dispose still leaves the
      /// sequence finished.
      /// </summary>
      private int Finish()
      {
        this.pc = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
        this.@enum = null;
        this.pc = 4;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Same cleanup as the sample sequence: the enumerator is disposed only in states 2 and 3,
      /// and any exception is rethrown after pc reaches 4.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.pc != 4)
        {
          try
          {
            if (this.pc != 0 && this.pc != 1)
            {
              this.pc = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.@enum);
            }
            this.pc = 4;
            this.current = null;
          }
          catch (Exception ex)
          {
            error = ex is RuntimeWrappedException wrapped ? (Exception) wrapped.WrappedException : ex;
          }
        }
        if (error != null)
          throw error;
      }

      /// <summary>
      /// True only while an instrument field enumerator is open, in states 2 and 3.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 1:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override XmlNode LastGenerated => this.current;

      [DebuggerNonUserCode]
      public override IEnumerator<XmlNode> GetFreshEnumerator()
      {
        return new API.ar(this.model, null, 0, null);
      }
    }

    /// <summary>
    /// Yields a "Size" column title, then one paragraph per size row with no id attribute. Rows are
    /// produced lazily, with each step asking cumulantsField for a single index instead of building
    /// a list first.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class at : GeneratedSequenceBase<XmlNode>
    {
      public API.ReportModel model;

      /// <summary>
      /// Enumerator over the row indexes 1..Length rather than over strings.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;

      public at(API.ReportModel model, IEnumerator<int> @enum, int pc, XmlNode current)
      {
        this.model = model;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        switch (this.pc)
        {
          case 1:
            FSharpOption<ReportTypes.SizeSection> sizeOption = this.model.content.sizeSection;
            int Length;
            // A missing size section (None, which is null at run time) counts as zero rows, so
            // only the title is produced.
            if (sizeOption == null)
            {
              Length = 0;
            }
            else
            {
              ReportTypes.SizeSection sizeSection = sizeOption.Value;
              Length = ((ReportTypes.IReportSection) sizeSection).Length;
            }
            // With Length 2, the indexes are 1 and 2, and each is passed to cumulantsField on its
            // own step.
            this.@enum = Operators.OperatorIntrinsics.RangeInt32(1, 1, Length).GetEnumerator();
            this.pc = 2;
            return this.NextRow();
          case 2:
            return this.Finish();
          case 3:
            return this.NextRow();
          case 4:
            this.current = null;
            return 0;
          default:
            this.pc = 1;
            this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._class.Invoke("column-title"), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke("Size"), FSharpList<XmlNode>.Empty));
            return 1;
        }
      }

      /// <summary>
      /// Each call fetches exactly one row, so rows after the point where a consumer stops are
      /// never requested.
      /// </summary>
      private int NextRow()
      {
        if (!this.@enum.MoveNext())
          return this.Finish();
        int index = this.@enum.Current;
        this.pc = 3;
        // The same degree-sign replacement as the instrument rows is applied to each
        // cumulantsField result before str encodes it.
        this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Empty, FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke(API.cumulantsField(this.model, index).Replace("&#176;", "°")), FSharpList<XmlNode>.Empty));
        return 1;
      }

      private int Finish()
      {
        this.pc = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
        this.@enum = null;
        this.pc = 4;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Disposes the index enumerator if one exists and leaves the sequence in state 4, rethrowing
      /// any captured exception afterwards.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.pc != 4)
        {
          try
          {
            if (this.pc != 0 && this.pc != 1)
            {
              this.pc = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
            }
            this.pc = 4;
            this.current = null;
          }
          catch (Exception ex)
          {
            error = ex is RuntimeWrappedException wrapped ? (Exception) wrapped.WrappedException : ex;
          }
        }
        if (error != null)
          throw error;
      }

      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 1:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override XmlNode LastGenerated => this.current;

      [DebuggerNonUserCode]
      public override IEnumerator<XmlNode> GetFreshEnumerator()
      {
        // A fresh enumeration restarts at the title and requests every row again.
        return new API.at(this.model, null, 0, null);
      }
    }

    /// <summary>
    /// Same shape as the size sequence for the molar-mass section, under a "Molar Mass" title,
    /// reading each row through mwsField.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class au : GeneratedSequenceBase<XmlNode>
    {
      public API.ReportModel model;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;

      public au(API.ReportModel model, IEnumerator<int> @enum, int pc, XmlNode current)
      {
        this.model = model;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        switch (this.pc)
        {
          case 1:
            FSharpOption<ReportTypes.MolarMassSection> molarMassOption = this.model.content.molarMassSection;
            int Length;
            // An absent molar-mass section gives Length 0, so the range is empty and only the
            // title is yielded.
            if (molarMassOption == null)
            {
              Length = 0;
            }
            else
            {
              ReportTypes.MolarMassSection molarMassSection = molarMassOption.Value;
              Length = ((ReportTypes.IReportSection) molarMassSection).Length;
            }
            this.@enum = Operators.OperatorIntrinsics.RangeInt32(1, 1, Length).GetEnumerator();
            this.pc = 2;
            return this.NextRow();
          case 2:
            return this.Finish();
          case 3:
            return this.NextRow();
          case 4:
            this.current = null;
            return 0;
          default:
            this.pc = 1;
            this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Cons(Attributes._class.Invoke("column-title"), FSharpList<XmlAttribute>.Empty), FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke("Molar Mass"), FSharpList<XmlNode>.Empty));
            return 1;
        }
      }

      private int NextRow()
      {
        if (!this.@enum.MoveNext())
          return this.Finish();
        int index = this.@enum.Current;
        this.pc = 3;
        // Unlike the size rows, no degree-sign replacement is made here, so str receives exactly
        // what mwsField returns.
        this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.p, FSharpList<XmlAttribute>.Empty, FSharpList<XmlNode>.Cons(HtmlElements.str.Invoke(API.mwsField(this.model, index)), FSharpList<XmlNode>.Empty));
        return 1;
      }

      private int Finish()
      {
        this.pc = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
        this.@enum = null;
        this.pc = 4;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Same cleanup rule as the other sequences: dispose only in states 2 and 3, end in state 4,
      /// and then rethrow any captured exception.
      /// </summary>
      public override void Close()
      {
        Exception error = null;
        while (this.pc != 4)
        {
          try
          {
            if (this.pc != 0 && this.pc != 1)
            {
              this.pc = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
            }
            this.pc = 4;
            this.current = null;
          }
          catch (Exception ex)
          {
            error = ex is RuntimeWrappedException wrapped ? (Exception) wrapped.WrappedException : ex;
          }
        }
        if (error != null)
          throw error;
      }

      /// <summary>
      /// True only while the row-index enumerator is held, in states 2 and 3.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.pc)
          {
            case 0:
            case 1:
            case 4:
              return false;
            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override XmlNode LastGenerated => this.current;

      /// <summary>
      /// Each new enumeration restarts from the title with its own index enumerator.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<XmlNode> GetFreshEnumerator()
      {
        return new API.au(this.model, null, 0, null);
      }
    }
  }
}
