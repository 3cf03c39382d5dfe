/*
 * Lazy sequences of report HTML nodes and strings, each built as a resumable state machine: the
 * integer pc records where the last item was produced, current holds that item, and each
 * GenerateNext call advances one step. DataQualitySequence reads its issue summary from the model
 * on its first step and keeps it in dq for the steps after. GetFreshEnumerator restarts a sequence
 * at state 0 with the same captured inputs, so every enumeration recomputes its values. Close and
 * CheckClose decide whether an inner enumerator must be disposed when iteration stops early. The
 * small function classes each capture one int n.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Giraffe.ViewEngine;
using static TORRETO.Dynamo.ReportGenerator.ReportTypes;
using XmlNode = Giraffe.ViewEngine.HtmlElements.XmlNode;
using XmlAttribute = Giraffe.ViewEngine.HtmlElements.XmlAttribute;

namespace TORRETO.Dynamo.ReportGenerator {
  public static partial class API {
    internal sealed partial class ModelTextSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<string> {
      /// <summary>
      /// Returns the item stored by the most recent step; it is meaningful only after a step has
      /// produced an item.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override string LastGenerated {
        get {
          return this.current;
        }
      }

      /// <summary>
      /// Starting at state 0 with no current item makes a new enumeration begin at the first step
      /// instead of sharing progress with this one.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override IEnumerator<string> GetFreshEnumerator() {
        return new ModelTextSequence(this.model, 0, null);
      }

      /// <summary>
      /// Every branch returns false, so no state of this sequence holds anything that must be
      /// released when iteration stops early.
      /// </summary>
      public override bool CheckClose {
        get {
          int pc = this.pc;
          switch (pc) {
            case 0:
            case 4:
              return false;
            case 1:
              break;
            case 2:
              break;
            case 3:
              break;
          }
          return false;
        }
      }
    }

    [global::System.Serializable()]
    internal sealed partial class SizeSectionText : FSharpFunc<SizeSection, string> {
      /// <summary>
      /// n is set once at construction and kept in a public field so that applying the function can
      /// read it. The other section function classes below follow the same pattern for their own
      /// section types.
      /// </summary>
      public int n;

      internal SizeSectionText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class MolarMassSectionText : FSharpFunc<MolarMassSection, string> {
      public int n;

      internal MolarMassSectionText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class ZetaSectionDiameterText : FSharpFunc<ZetaSection, string> {
      public int n;

      internal ZetaSectionDiameterText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class ParticleConcSectionText : FSharpFunc<ParticleConcSection, string> {
      public int n;

      internal ParticleConcSectionText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class TurbiditySectionText : FSharpFunc<TurbiditySection, string> {
      public int n;

      internal TurbiditySectionText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class ZetaSectionPotentialText : FSharpFunc<ZetaSection, string> {
      public int n;

      internal ZetaSectionPotentialText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class SingleResultsSectionText : FSharpFunc<SingleResultsSection, string> {
      public int n;

      internal SingleResultsSectionText(int n) {
        this.n = n;
      }
    }

    [global::System.Serializable()]
    internal sealed partial class ZetaResultsSectionText : FSharpFunc<ZetaResultsSection, string> {
      public int n;

      internal ZetaResultsSectionText(int n) {
        this.n = n;
      }
    }

    /// <summary>
    /// Yields one node when no issues are counted and three otherwise: the summary text, then a br,
    /// then a span holding the message.
    /// </summary>
    [global::System.Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class DataQualitySequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<XmlNode> {
      /// <summary>
      /// Returns 1 after storing an item in current and 0 when finished. Example: with dq =
      /// (message, 2), state 0 yields the "2 issues detected" text, state 1 yields br, state 2
      /// yields the span, and state 3 ends.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<XmlNode> next) {
        switch (this.pc) {
          case 1:
            // A count of zero or below skips the br and the span and falls through to the
            // finishing code, so the summary line is the only output.
            if (this.dq.Item2 > 0) {
              this.pc = 2;
              this.current = HtmlElements.br.Invoke(ListModule.Empty<XmlAttribute>());
              return 1;
            }
            break;
          case 2:
            this.pc = 3;
            // The id "data-quality-content" marks the span that wraps the message text dq.Item1.
            this.current = FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast<XmlNode>(HtmlElements.span, ListModule.OfArray<XmlAttribute>(new XmlAttribute[] { Attributes._id.Invoke("data-quality-content") }), ListModule.OfArray<XmlNode>(new XmlNode[] { XmlNode.NewText(this.dq.Item1) }));
            return 1;
          // State 3 has nothing left to emit and falls through to the finishing code.
          case 3:
            break;
          // Once finished, further calls keep returning 0 without touching the model again.
          case 4:
            this.current = null;
            return 0;
          default:
            // The summary is fetched once per enumeration, with argument 160, and cached in dq so
            // states 1 and 2 reuse it.
            this.dq = this.model.content.DataQualityIssuesInfo(160);
            this.pc = 1;
            // The %P() placeholder takes the count from the argument array, so a count of 2 gives
            // "Data Quality: 2 issues detected".
            this.current = XmlNode.NewText("Data Quality: " + PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("%P() issues detected", new object[] { this.dq.Item2 }, null)));
            return 1;
        }
        // Dropping dq and moving to state 4 releases the summary and makes every later call report
        // the end.
        this.dq = null;
        this.pc = 4;
        this.current = null;
        return 0;
      }

      public DataQualitySequence(ReportModel model, Tuple<string, int> dq, int pc, XmlNode current)
        : base() {
        this.model = model;
        this.dq = dq;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Jumps straight to the finished state; there is no inner enumerator here to dispose.
      /// </summary>
      public override void Close() {
        this.pc = 4;
      }

      public override bool CheckClose {
        get {
          int pc = this.pc;
          switch (pc) {
            case 0:
            case 4:
              return false;
            case 1:
              break;
            case 2:
              break;
            case 3:
              break;
          }
          return false;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override XmlNode LastGenerated {
        get {
          return this.current;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override IEnumerator<XmlNode> GetFreshEnumerator() {
        // The fresh copy keeps only the model; dq is null, so the summary is fetched again on its
        // first step.
        return new DataQualitySequence(this.model, null, 0, null);
      }

      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportModel model;
      /// <summary>
      /// Item1 is the message text and Item2 the issue count; null before the first step and after
      /// the sequence ends.
      /// </summary>
      public Tuple<string, int> dq;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;
    }

    [global::System.Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class ResultsTableSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<XmlNode> {
      /// <summary>
      /// These flags and counts are captured at creation and copied unchanged into every fresh
      /// enumerator.
      /// </summary>
      public bool tableHasCumulants;
      public bool tableHasTurbidity;
      public bool tableHasMw;
      public bool tableHasZeta;
      public int nRanges;
      public int splitAfter;

      public ResultsTableSequence(ReportModel model, bool tableHasCumulants, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, int nRanges, int splitAfter, IEnumerator<int> @enum, int pc, XmlNode current)
        : base() {
        this.model = model;
        this.tableHasCumulants = tableHasCumulants;
        this.tableHasTurbidity = tableHasTurbidity;
        this.tableHasMw = tableHasMw;
        this.tableHasZeta = tableHasZeta;
        this.nRanges = nRanges;
        this.splitAfter = splitAfter;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Loops until the finished state 8 is reached, disposing the inner enumerator if it is live,
      /// and keeps any exception so cleanup still completes.
      /// </summary>
      public override void Close() {
        Exception e = null;
        while (this.pc != 8) {
          try {
            switch (this.pc) {
              case 5:
              case 6:
                // pc is set to 8 before Dispose, so the loop ends even if Dispose throws.
                this.pc = 8;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<int>>(this.@enum);
                break;
            }
            this.pc = 8;
            this.current = null;
          } catch (Exception ex) {
            e = ex;
          }
        }
        // Only the last exception caught is rethrown, after the state has already reached 8.
        if (e != null) {
          throw e;
        }
      }

      public override bool CheckClose {
        get {
          int pc = this.pc;
          switch (pc) {
            case 5:
            case 6:
              return true;
          }
          return false;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override XmlNode LastGenerated {
        get {
          return this.current;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override IEnumerator<XmlNode> GetFreshEnumerator() {
        // The inner enumerator starts as null and pc as 0, so the copy opens its own integer
        // enumeration instead of reusing this one.
        return new ResultsTableSequence(this.model, this.tableHasCumulants, this.tableHasTurbidity, this.tableHasMw, this.tableHasZeta, this.nRanges, this.splitAfter, null, 0, null);
      }

      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ReportModel model;
      /// <summary>
      /// The integer enumerator owned by this sequence; Close disposes it when pc is 5 or 6.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;
    }

    [global::System.Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class ResultsTableColumnsSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<XmlNode> {
      /// <summary>
      /// Carries the same kind of column flags as ResultsTableSequence, plus tableHasPc and
      /// sizeAsDiameter, but holds no model.
      /// </summary>
      public bool tableHasCumulants;
      public bool tableHasPc;
      public bool tableHasTurbidity;
      public bool tableHasMw;
      public bool tableHasZeta;
      public bool sizeAsDiameter;
      public int nRanges;
      public int splitAfter;

      /// <summary>
      /// Copies every argument into fields; the enum, pc and current arguments give the position at
      /// which enumeration resumes.
      /// </summary>
      public ResultsTableColumnsSequence(bool tableHasCumulants, bool tableHasPc, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, bool sizeAsDiameter, int nRanges, int splitAfter, IEnumerator<int> @enum, int pc, XmlNode current)
        : base() {
        this.tableHasCumulants = tableHasCumulants;
        this.tableHasPc = tableHasPc;
        this.tableHasTurbidity = tableHasTurbidity;
        this.tableHasMw = tableHasMw;
        this.tableHasZeta = tableHasZeta;
        this.sizeAsDiameter = sizeAsDiameter;
        this.nRanges = nRanges;
        this.splitAfter = splitAfter;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public IEnumerator<int> @enum;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int pc;
      [global::System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public XmlNode current;
    }
  }
}
