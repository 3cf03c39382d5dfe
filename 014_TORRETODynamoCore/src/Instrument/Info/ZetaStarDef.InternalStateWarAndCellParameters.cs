/*
 * Wraps a daemon configuration as a state element that can be compared, ordered and hashed, and
 * builds daemon actions that read one cell's electrode settings and its maximum temperature. To
 * read a cell, a ReadElectrodeGap is invoked with a cell id. It reads that cell's ElectrodeGap,
 * then its CellArea, then its PhaseFactor, each step handing its parsed double to the next
 * closure. Every closure in the chain carries a copy of the same control actor reference and cell
 * id, and ElsChanges turns the three values into a list of changes. Two alarm monitors build
 * handler lists from the control reference: one runs when parameters are updated and the other
 * polls every five seconds.
 */
namespace TORRETO.DynamoCore.Instrument.Info {
  using System;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;


  internal static partial class ZetaStarDef
  {
    internal sealed partial class InternalStateWAR : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR>, global::System.IComparable, global::System.Collections.IStructuralComparable, global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IConfigurationElement<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR> {
      /// <summary>
      /// Read-only view of bvh. The same value is also exposed through the state-element Value
      /// getter below, so both accessors always agree.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags.Field), 0)]
      internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig configuration {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.bvh;
        }
      }

      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR))]
      internal InternalStateWAR(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig configuration) {
        // This is the only assignment to bvh in this code. The wrapper is never changed in place;
        // Update returns a new instance instead.
        this.bvh = configuration;
      }

      /// <summary>
      /// Formats this whole record with the F# structured "%+A" format through a printf function
      /// that is invoked with this.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR>("%+A")).Invoke(this);
      }

      /// <summary>
      /// The order comes entirely from bvh. It uses the F# GenericComparer, so the fields inside
      /// the configuration are compared structurally rather than by reference.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR obj) {
        if (this != null) {
          if ((object)obj != null) {
            global::System.Collections.IComparer gcomp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            return this.bvh.CompareTo(obj.bvh, gcomp);
          }
          else {
            // A null argument ranks below any instance, so sorting puts nulls first.
            return 1;
          }
        }
        else {
          if ((object)obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <exclude />
      public int CompareTo(object obj) {
        // This is a hard cast, so passing an object of another type throws InvalidCastException
        // instead of returning a sign. A null passes the cast and reaches the typed overload,
        // which returns 1.
        return this.CompareTo((global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR)obj);
      }

      /// <exclude />
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        // Same casting rule as the single-argument overload. The caller's comparer is passed down
        // to bvh, so an IStructuralComparable caller decides how the nested configuration is
        // ordered.
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR objTyped = (global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR)obj;
        if (this != null) {
          if ((object)objTyped != null) {
            return this.bvh.CompareTo(objTyped.bvh, comp);
          }
          else {
            return 1;
          }
        }
        else {
          if ((object)objTyped != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <summary>
      /// The hash is built from bvh alone. It uses the comparer it is given, so two wrappers whose
      /// configurations hash alike under that comparer also hash alike here.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          int combinedHash = 0;
          // combinedHash starts at 0, so both shift terms contribute 0 and the result is
          // -1640531527 plus the bvh hash. For example, a bvh hash of 10 gives -1640531517. The
          // addition is unchecked and wraps on overflow instead of throwing.
          combinedHash = -1640531527 + (this.bvh.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)));
          return combinedHash;
        }
        else {
          return 0;
        }
      }

      /// <exclude />
      public sealed override int GetHashCode() {
        // Uses the F# GenericEqualityComparer, so the default hash follows the structure of bvh
        // rather than its reference.
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      internal bool Equals(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          if ((object)obj != null) {
            // Equality is delegated to bvh under the caller's comparer. Two wrappers are equal
            // whenever their configurations are, even if they are different objects.
            return this.bvh.Equals(obj.bvh, comp);
          }
          else {
            return false;
          }
        }
        else {
          return (object)obj == null;
        }
      }

      /// <exclude />
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        // Uses as rather than a cast, so an argument of another type, or null, returns false
        // instead of throwing. This is unlike the object overloads of CompareTo.
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR objTyped = obj as global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR;
        if ((object)objTyped != null) {
          return this.Equals(objTyped, comp);
        }
        else {
          return false;
        }
      }

      internal static global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR Default {
        get {
          // Each read allocates a new wrapper around a new configuration made of an empty string
          // and Array.Empty parameters. No shared Default instance is kept.
          return new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR(new global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig("", global::System.Array.Empty<global::TORRETO.DynamoCore.Daemon.DaemonTypes.ParameterValue>()));
        }
      }

      /// <exclude />
      global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ConfigurationStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>.Value {
        // The state-element Value for the configuration tag. It returns the same configuration the
        // internal property exposes.
        get {
          return this.configuration;
        }
      }

      /// <exclude />
      global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.IStateElement<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements.ConfigurationStateElementTag, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>.Update(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig value) {
        // Update never modifies this instance. It returns a new wrapper holding the given
        // configuration, and the caller must use the returned object to see the new value.
        return new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR(value);
      }

      /// <exclude />
      public bool Equals(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR obj) {
        if (this != null) {
          if ((object)obj != null) {
            // The typed overload compares bvh with its own Equals and takes no comparer. A null
            // argument gives false.
            return this.bvh.Equals(obj.bvh);
          }
          else {
            return false;
          }
        }
        else {
          return (object)obj == null;
        }
      }

      /// <exclude />
      public sealed override bool Equals(object obj) {
        // Uses as, so non-matching types give false. Matching arguments go to the typed Equals,
        // which checks bvh.
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR objTyped = obj as global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateWAR;
        if ((object)objTyped != null) {
          return this.Equals(objTyped);
        }
        else {
          return false;
        }
      }
    }

    /// <summary>
    /// Last step of the cell electrode chain. It holds the distance and area read earlier and
    /// completes the action once the phase factor arrives.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ElsChanges : global::Microsoft.FSharp.Core.FSharpFunc<double, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      /// <summary>
      /// The parsed ElectrodeGap value. It passes through ReadCellArea and ReadPhaseFactor
      /// unchanged before landing here.
      /// </summary>
      public double distance;

      /// <summary>
      /// The parsed CellArea value from the step before.
      /// </summary>
      public double area;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ElsChanges(double distance, double area) {
        this.distance = distance;
        this.area = area;
      }

      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(double phaseFactor) {
        // Builds an immediately finished action through NewDone with three changes in a fixed
        // order. For example, distance 0.5, area 2.0 and phase factor 1.1 give ElectrodeDistance
        // 0.5, ElectrodeArea 2.0 and ElsPhaseFactor 1.1, in that order.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>.NewDone(global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Cons(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.NewElectrodeDistance(this.distance), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Cons(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.NewElectrodeArea(this.area), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Cons(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.NewElsPhaseFactor(phaseFactor), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Empty))));
      }
    }

    /// <summary>
    /// Stateless parser for the PhaseFactor string. It only delegates to parseFloat, so one shared
    /// instance is enough.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParsePhaseFactor : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParsePhaseFactor() {
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<double> Invoke(string s) {
        // The option result lets the wrapper that calls it apply a default instead of failing on
        // text that is not a number.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseFloat(s);
      }

      /// <summary>
      /// Shared singleton that ReadPhaseFactor passes as its parser; no new parser is allocated per
      /// read.
      /// </summary>
      internal static readonly global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParsePhaseFactor Instance = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParsePhaseFactor();
    }

    /// <summary>
    /// Turns the string read for PhaseFactor into a double. It combines the option-returning parser
    /// with a fixed default.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PhaseFactorOrDefault : global::Microsoft.FSharp.Core.FSharpFunc<string, double> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PhaseFactorOrDefault(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser) {
        this.parser = parser;
      }

      public override double Invoke(string valueStr) {
        // 0.0 is the default handed to parseWithDefault together with the parser and the raw
        // string.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseWithDefault<string, double>(this.parser, 0.0, valueStr);
      }
    }

    /// <summary>
    /// Second link in the chain. It carries control, the cell id and the already-read distance so
    /// that the PhaseFactor read can be issued for the same cell.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReadPhaseFactor<c> : global::Microsoft.FSharp.Core.FSharpFunc<double, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      /// <summary>
      /// Actor reference used to send the parameter request. It is copied from the previous closure
      /// rather than looked up again.
      /// </summary>
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      /// <summary>
      /// Cell id, in whatever type c the chain was started with. It is formatted into the parameter
      /// key.
      /// </summary>
      public c cellId;

      public double distance;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReadPhaseFactor(global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control, c cellId, double distance) {
        this.control = control;
        this.cellId = cellId;
        this.distance = distance;
      }

      /// <summary>
      /// Receives the parsed CellArea as area and captures it, together with the stored distance,
      /// in a new ElsChanges. Those values stay fixed for that closure.
      /// </summary>
      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(double area) {
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ElsChanges mapping = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ElsChanges(this.distance, area);
        global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser = global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParsePhaseFactor.Instance;
        // For cell id 3 the key formats as "Cell 3 PhaseFactor". mapAction wraps
        // PhaseFactorOrDefault around the string action from getParameter to give a double action,
        // and bindAction pairs that with ElsChanges, whose input is that double.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<double, global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>(mapping, global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.mapAction<string, double>(new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.PhaseFactorOrDefault(parser), global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getParameter(this.control, global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, c>("Cell %P() PhaseFactor", new object[]{this.cellId}, null)))));
      }
    }

    /// <summary>
    /// Stateless parser for the CellArea string. Like the other two parsers, it only delegates to
    /// parseFloat.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParseCellArea : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseCellArea() {
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<double> Invoke(string s) {
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseFloat(s);
      }

      /// <summary>
      /// Shared singleton used by ReadCellArea.
      /// </summary>
      internal static readonly global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseCellArea Instance = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseCellArea();
    }

    /// <summary>
    /// Turns the CellArea string into a double and supplies 0.0 as the default to parseWithDefault.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CellAreaOrDefault : global::Microsoft.FSharp.Core.FSharpFunc<string, double> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CellAreaOrDefault(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser) {
        this.parser = parser;
      }

      public override double Invoke(string valueStr) {
        // Same default rule as PhaseFactorOrDefault. Changing 0.0 here affects only the area
        // value.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseWithDefault<string, double>(this.parser, 0.0, valueStr);
      }
    }

    /// <summary>
    /// First link after the gap read. It carries control and the cell id forward to the CellArea
    /// request.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReadCellArea<c> : global::Microsoft.FSharp.Core.FSharpFunc<double, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      public c cellId;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReadCellArea(global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control, c cellId) {
        this.control = control;
        this.cellId = cellId;
      }

      /// <summary>
      /// Receives the parsed ElectrodeGap as distance and stores it in a new ReadPhaseFactor
      /// together with control and the cell id.
      /// </summary>
      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(double distance) {
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ReadPhaseFactor<c> mapping = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ReadPhaseFactor<c>(this.control, this.cellId, distance);
        global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser = global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseCellArea.Instance;
        // For cell id 3 the key is "Cell 3 CellArea". The double action made from getParameter and
        // CellAreaOrDefault is bound to the ReadPhaseFactor closure, whose input is that area.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<double, global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>(mapping, global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.mapAction<string, double>(new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.CellAreaOrDefault(parser), global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getParameter(this.control, global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, c>("Cell %P() CellArea", new object[]{this.cellId}, null)))));
      }
    }

    /// <summary>
    /// Stateless parser for the ElectrodeGap string; it only delegates to parseFloat.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParseElectrodeGap : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ParseElectrodeGap() {
      }

      public override global::Microsoft.FSharp.Core.FSharpOption<double> Invoke(string s) {
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseFloat(s);
      }

      /// <summary>
      /// Shared singleton used by ReadElectrodeGap.
      /// </summary>
      internal static readonly global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseElectrodeGap Instance = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseElectrodeGap();
    }

    /// <summary>
    /// Turns the ElectrodeGap string into a double and passes 0.0 as the default to
    /// parseWithDefault.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ElectrodeGapOrDefault : global::Microsoft.FSharp.Core.FSharpFunc<string, double> {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ElectrodeGapOrDefault(global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser) {
        this.parser = parser;
      }

      public override double Invoke(string valueStr) {
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal.parseWithDefault<string, double>(this.parser, 0.0, valueStr);
      }
    }

    /// <summary>
    /// Entry point of the electrode chain and the only link that takes the cell id as its input;
    /// the later links take doubles. It holds only the control reference, so one instance can serve
    /// any cell.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReadElectrodeGap<c> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReadElectrodeGap(global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control) {
        this.control = control;
      }

      /// <summary>
      /// Builds a ReadCellArea for this particular cell id. That lets the nested reads, and every
      /// key they format, refer to the same cell.
      /// </summary>
      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(c cellId) {
        global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ReadCellArea<c> mapping = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ReadCellArea<c>(this.control, cellId);
        global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<double>> parser = global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ParseElectrodeGap.Instance;
        // For cell id 3 the key is "Cell 3 ElectrodeGap". Its parsed double is handed on by
        // binding the mapped action to the ReadCellArea closure.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<double, global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>(mapping, global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.mapAction<string, double>(new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.ElectrodeGapOrDefault(parser), global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getParameter(this.control, global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, c>("Cell %P() ElectrodeGap", new object[]{cellId}, null)))));
      }
    }

    /// <summary>
    /// Turns the temperature control info of a cell into a single change holding the value of
    /// tempInfo.efp.
    /// </summary>
    [global::System.Serializable]
    internal sealed class MaximumTemperatureChanges : global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MaximumTemperatureChanges() {
      }

      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(global::TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo tempInfo) {
        // The action finishes at once through NewDone with a one-element list. No further reads
        // are chained after it.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>.NewDone(global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Cons(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.NewMaximumTemperature(tempInfo.efp), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>.Empty));
      }

      /// <summary>
      /// Stateless, so the one shared instance is what CellParameterReader uses.
      /// </summary>
      internal static readonly global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.MaximumTemperatureChanges Instance = new global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.MaximumTemperatureChanges();
    }

    /// <summary>
    /// Per-cell reader that holds only the control reference and takes the cell id as input, so one
    /// instance can serve every cell.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CellParameterReader<c> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CellParameterReader(global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control) {
        this.control = control;
      }

      /// <summary>
      /// Reads the cell's temperature control info and reports its maximum temperature (written
      /// from its callers: the second cell-id action, with MaximumTemperatureChanges).
      /// </summary>
      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(c cellId) {
        // The getControlInfo action is keyed by the control reference and the cell id. Its
        // TempCtrlInfo result type matches the input of MaximumTemperatureChanges, and the two are
        // joined with bindAction.
        return global::TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.MaximumTemperatureChanges.Instance, global::TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Temperature.getControlInfo(this.control, cellId));
      }
    }

    /// <summary>
    /// Alarm-driven monitor for the Neon internal state. The type parameters a and b appear only in
    /// the interface it implements and are not used in its code.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto), global::System.Runtime.CompilerServices.SpecialName, global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags.Closure))]
    internal sealed class ParametersUpdatedMonitor<a, b> : global::TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b> {
      /// <summary>
      /// Must be set before Handler is read, because every action in the handler list is built from
      /// it when the getter runs.
      /// </summary>
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      /// <summary>
      /// Creates a new alarm trigger with the text "Parameters updated" on each read. The text is
      /// the only thing that tells this trigger apart.
      /// </summary>
      global::TORRETO.DynamoCore.Instrument.State.Monitors.Trigger TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b>.Trigger {
        get {
          return global::TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.NewAlarm("Parameters updated");
        }
      }

      /// <summary>
      /// Each read builds a new list of twelve reading actions from the current control reference
      /// and passes the list to runTriggerHandlers.
      /// </summary>
      global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.State.Monitors.ITriggerResult<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>> TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b>.Handler {
        get {
          // The list order is the Cons order written here, starting with the temperature set point
          // and ending with the alarm-out switch state. getTemperatureSetPoint takes 0,
          // getTempLimits takes a boxed 0 and 20.0, and getConfiguration takes the ZetaStarNeon
          // daemon type; the other actions take only control.
          return global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.runTriggerHandlers<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getTemperatureSetPoint<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control, 0), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getLaserDither<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getLaserConstantCurrent<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getTempLimits<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control, (object)0, 20.0), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getAutoAttenuationConfig<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getConfiguration<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.ZetaStarNeon), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getAutoAttenuationOverride<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getCollectionEnabled<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getUsbExportEnabled<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getVaporSensitivity<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getDlsAngle<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getAlarmOutSwitchState<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Empty)))))))))))));
        }
      }
    }

    /// <summary>
    /// Polling monitor for the Neon internal state that refreshes only the network configuration.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto), global::System.Runtime.CompilerServices.SpecialName, global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags.Closure))]
    internal sealed class NetworkConfigMonitor<a, b> : global::TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b> {
      /// <summary>
      /// Read each time Handler is built, so it must be set before the monitor runs.
      /// </summary>
      public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control;

      global::TORRETO.DynamoCore.Instrument.State.Monitors.Trigger TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b>.Trigger {
        get {
          // Polls on a fixed five-second interval given by TimeSpan.FromSeconds(5.0), not on an
          // alarm.
          return global::TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.NewPolling(global::System.TimeSpan.FromSeconds(5.0));
        }
      }

      global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.State.Monitors.ITriggerResult<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>> TORRETO.DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<a, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon, b>.Handler {
        get {
          // A one-element list around getNetworkConfig, still passed through runTriggerHandlers so
          // that it has the same result type as the larger handler above.
          return global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.runTriggerHandlers<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Cons(global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.getNetworkConfig<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>(this.control), global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon>>>.Empty));
        }
      }
    }

    /// <summary>
    /// Runs a stored list of per-cell actions for one integer cell id by handing the list and the
    /// id to combineChanges.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CombineCellChanges : global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>> {
      /// <summary>
      /// Each entry maps an integer cell id to an action that yields a list of changes. The list is
      /// fixed at construction.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>>> actions;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CombineCellChanges(global::Microsoft.FSharp.Collections.FSharpList<global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>>>> actions) {
        this.actions = actions;
      }

      public override global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::Microsoft.FSharp.Collections.FSharpList<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>> Invoke(int cellId) {
        // The same cell id is given to combineChanges together with every stored action. This
        // closure adds no changes of its own.
        return global::TORRETO.DynamoCore.Instrument.Info.DefUtils.DataMonitoring.combineChanges<int, global::TORRETO.DynamoCore.Instrument.State.Messages.Change>(this.actions, cellId);
      }
    }
  }

}
