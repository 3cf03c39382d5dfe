/*
 * Defines the message union for the instrument info actor, a daemon-info record and the actor's
 * public start entry point. Union cases are told apart by an integer tag: cases with a payload are
 * built through static factory methods, and cases without one are shared static instances. The
 * module-level helpers switch on that tag to hash and compare two messages of the same case by
 * payload. DaemonInfo bundles instrument info with command and alarm arrays, and orders, hashes
 * and compares those fields structurally in a fixed field order. start wires default dependencies
 * into startImpl.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using Microsoft.FSharp.Core;

using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;

using FSU          = TORRETO.FsUtilities;

using TORRETO.DynamoCore.Daemon;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

using InstrumentInfo = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.InstrumentInfo;

namespace TORRETO.DynamoCore.Instrument.Info {

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class InstrumentInfoActor {
        
        //
        // Public message types
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class InstrumentInfoMsg : IEquatable<InstrumentInfoMsg>, System.Collections.IStructuralEquatable {
            /// <summary>
            /// Tag 0 case; the UnionCase number in each attribute is the tag value that the hash
            /// and equality switches below match on, so a renumbered case must be changed there
            /// too.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static InstrumentInfoMsg NewGotInformation(Types.InstrumentInfo item)
            {
              return new InstrumentInfoMsg.GotInformation(item);
            }
            /// <summary>
            /// True only for tag 0, so a shared fieldless instance never reports as GotInformation.
            /// </summary>
            public bool IsGotInformation {
              [DebuggerNonUserCode]
              get
              { return this.Tag == 0; }
            }

            /// <summary>
            /// MissingMainDaemon carries no payload, so the getter hands back one shared instance
            /// with tag 1 instead of allocating, and every MissingMainDaemon value is the same
            /// object.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static InstrumentInfoMsg MissingMainDaemon
            {
             [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
              { return InstrumentInfoMsg._unique_MissingMainDaemon; }
            }
            public bool IsMissingMainDaemon
            {
              [DebuggerNonUserCode]
              get
              { return this.Tag == 1; }
            }

            /// <summary>
            /// Tag 2 case: wraps the daemon type that was not recognised as a main daemon.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static InstrumentInfoMsg NewUnknownMainDaemon(DaemonTypes.DaemonType item)
            {
              return new InstrumentInfoMsg.UnknownMainDaemon(item);
            }
            public bool IsUnknownMainDaemon {
              [DebuggerNonUserCode]
              get
              { return this.Tag == 2; }
            }

            /// <summary>
            /// Tag 3 case: carries the instrument type whose definition was not found.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static InstrumentInfoMsg NewMissingInstrumentDef(Types.InstrumentType item)
            {
              return new InstrumentInfoMsg.MissingInstrumentDef(item);
            }
            public bool IsMissingInstrumentDef {
              [DebuggerNonUserCode]
              get
              { return this.Tag == 3; }
            }

            /// <summary>
            /// Tag 4 case: carries the daemon type that was missing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static InstrumentInfoMsg NewMissingDaemon(DaemonTypes.DaemonType item)
            {
              return new InstrumentInfoMsg.MissingDaemon(item);
            }
            /// <summary>
            /// Case number fixed at construction. The fieldless singletons use 1, 7, 8, 10, 11 and
            /// 13, and the switches below pair 0, 2, 3, 4, 5, 6, 9 and 12 with payload subclasses.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Internal so that only the factories, singletons and case subclasses set a tag.
            /// DynamicDependency keeps the union's fields, nested case types and properties from
            /// being trimmed away.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentInfoActor.InstrumentInfoMsg))]
            [DebuggerNonUserCode]
            internal InstrumentInfoMsg(int _tag) {
              this._tag = _tag;
            }

            /// <summary>
            /// Each fieldless case is created once at type initialisation and reused, so these
            /// values can be compared by reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_MissingMainDaemon = new InstrumentInfoMsg(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_MissingWavelength = new InstrumentInfoMsg(7);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_ConstantsWorkflowError = new InstrumentInfoMsg(8);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_FactoryError = new InstrumentInfoMsg(10);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_ActionsError = new InstrumentInfoMsg(11);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentInfoMsg _unique_HplcConnectInitError = new InstrumentInfoMsg(13);
          }
        
        /// <summary>
        /// Hashes a message by case: a payload case combines its payload hash with the tag, and a
        /// fieldless case hashes to its bare tag. Example for UnknownMainDaemon, tag 2: (2 &lt;&lt;
        /// 6) + (2 &gt;&gt; 2) = 128, giving -1640531527 + (payloadHash + 128). For tag 12 the mix
        /// is 768 + 3 = 771.
        /// </summary>
        internal static int GetInstrumentInfoMsgHashCode(System.Collections.IEqualityComparer comp, InstrumentInfoMsg @this, Unit unitVar) {
          int num1 = 0;
          switch (@this.Tag)
          {
            // With tag 0 the mix term is 0, so the result depends only on the payload hash plus
            // the constant.
            case 0:
              var infoInformation = (InstrumentInfoMsg.GotInformation)@this;
              num1 = 0;
              return -1640531527 + (infoInformation.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 2:
              var infoUnknownMainDaemon = (InstrumentInfoMsg.UnknownMainDaemon)@this;
              num1 = 2;
              return -1640531527 + (infoUnknownMainDaemon.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 3:
              var infoMissingInstrumentDef = (InstrumentInfoMsg.MissingInstrumentDef)@this;
              num1 = 3;
              return -1640531527 + (infoMissingInstrumentDef.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 4:
              var infoMissingDaemon = (InstrumentInfoMsg.MissingDaemon)@this;
              num1 = 4;
              return -1640531527 + (infoMissingDaemon.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 5:
              var infoMissingSliceMapping = (InstrumentInfoMsg.MissingSliceMapping)@this;
              num1 = 5;
              return -1640531527 + (infoMissingSliceMapping.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 6:
              var dataSliceMappingError = (InstrumentInfoMsg.DataSliceMappingError)@this;
              num1 = 6;
              string sliceText = dataSliceMappingError.item;
              // String payloads bypass comp and use string.GetHashCode, with a null string hashing
              // to 0, so a null and an empty message text can hash differently.
              int sliceHash = sliceText == null ? 0 : sliceText.GetHashCode();
              return -1640531527 + (sliceHash + ((num1 << 6) + (num1 >> 2)));
            case 9:
              var infobWorkflowError = (InstrumentInfoMsg.InfoWorkflowError)@this;
              num1 = 9;
              return -1640531527 + (infobWorkflowError.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            case 12:
              var dataActorsError = (InstrumentInfoMsg.DataActorsError)@this;
              num1 = 12;
              string actorsText = dataActorsError.item;
              int actorsHash = actorsText == null ? 0 : actorsText.GetHashCode();
              return -1640531527 + (actorsHash + ((num1 << 6) + (num1 >> 2)));
            // Fieldless cases land here. MissingWavelength, for example, hashes to 7, so each
            // singleton gets a distinct, stable hash.
            default:
              return @this._tag;
          }
        }

        internal static bool InstrumentInfoMsgEqualsWithComparer(InstrumentInfoMsg @this, InstrumentInfoMsg obj, System.Collections.IEqualityComparer comp, Unit unitVar) {
          switch (@this.Tag)
          {
            case 0:
              var infoInformation1 = (InstrumentInfoMsg.GotInformation)@this;
              var infoInformation2 = (InstrumentInfoMsg.GotInformation)obj;
              var infoInfo1 = infoInformation1.item;
              var infoInfo2 = infoInformation2.item;
              return infoInfo1.Equals(infoInfo2, comp);
            case 2:
              var infoUnknownMainDaemon1 = (InstrumentInfoMsg.UnknownMainDaemon)@this;
              var infoUnknownMainDaemon2 = (InstrumentInfoMsg.UnknownMainDaemon)obj;
              var infoMainDaemon = infoUnknownMainDaemon1.item;
              var infoMainDaemon1 = infoUnknownMainDaemon2.item;
              return infoMainDaemon.Equals(infoMainDaemon1, comp);
            case 3:
              var infoMissingInstrumentDef1 = (InstrumentInfoMsg.MissingInstrumentDef)@this;
              var infoMissingInstrumentDef2 = (InstrumentInfoMsg.MissingInstrumentDef)obj;
              var infoType1 = infoMissingInstrumentDef1.item;
              var infoType2 = infoMissingInstrumentDef2.item;
              return infoType1.Equals(infoType2, comp);
            case 4:
              var infoMissingDaemon1 = (InstrumentInfoMsg.MissingDaemon)@this;
              var infoMissingDaemon2 = (InstrumentInfoMsg.MissingDaemon)obj;
              var infoDaemon1 = infoMissingDaemon1.item;
              var infoDaemon2 = infoMissingDaemon2.item;
              return infoDaemon1.Equals(infoDaemon2, comp);
            case 5:
              var infoMissingSliceMapping1 = (InstrumentInfoMsg.MissingSliceMapping)@this;
              var infoMissingSliceMapping2 = (InstrumentInfoMsg.MissingSliceMapping)obj;
              var infoType3 = infoMissingSliceMapping1.item;
              var infoType4 = infoMissingSliceMapping2.item;
              return infoType3.Equals(infoType4, comp);
            case 6:
              var dataSliceMappingError1 = (InstrumentInfoMsg.DataSliceMappingError)@this;
              var dataSliceMappingError2 = (InstrumentInfoMsg.DataSliceMappingError)obj;
              // string.Equals is an ordinal comparison that treats two nulls as equal and ignores
              // comp.
              return string.Equals(dataSliceMappingError1.item, dataSliceMappingError2.item);
            case 9:
              var infobWorkflowError1 = (InstrumentInfoMsg.InfoWorkflowError)@this;
              var infobWorkflowError2 = (InstrumentInfoMsg.InfoWorkflowError)obj;
              var infoResult1 = infobWorkflowError1.item;
              var infoResult2 = infobWorkflowError2.item;
              return infoResult1.Equals(infoResult2, comp);
            case 12:
              var dataActorsError1 = (InstrumentInfoMsg.DataActorsError)@this;
              var dataActorsError2 = (InstrumentInfoMsg.DataActorsError)obj;
              return string.Equals(dataActorsError1.item, dataActorsError2.item);
            // A fieldless case has no payload, so two messages already known to share the tag are
            // equal.
            default:
              return true;
          }
        }

        /// <summary>
        /// Same case-by-case walk as the comparer overload, but payloads use their own Equals. This
        /// gives F#'s default structural equality without an external comparer.
        /// </summary>
        internal static bool InstrumentInfoMsgEquals(InstrumentInfoMsg @this, InstrumentInfoMsg obj, Unit unitVar) {
          switch (@this.Tag)
          {
            case 0:
              var infoInformation1 = (InstrumentInfoMsg.GotInformation)@this;
              var infoInformation2 = (InstrumentInfoMsg.GotInformation)obj;
              return infoInformation1.item.Equals(infoInformation2.item);
            case 2:
              var infoUnknownMainDaemon1 = (InstrumentInfoMsg.UnknownMainDaemon)@this;
              var infoUnknownMainDaemon2 = (InstrumentInfoMsg.UnknownMainDaemon)obj;
              return infoUnknownMainDaemon1.item.Equals(infoUnknownMainDaemon2.item);
            case 3:
              var infoMissingInstrumentDef1 = (InstrumentInfoMsg.MissingInstrumentDef)@this;
              var infoMissingInstrumentDef2 = (InstrumentInfoMsg.MissingInstrumentDef)obj;
              return infoMissingInstrumentDef1.item.Equals(infoMissingInstrumentDef2.item);
            case 4:
              var infoMissingDaemon1 = (InstrumentInfoMsg.MissingDaemon)@this;
              var infoMissingDaemon2 = (InstrumentInfoMsg.MissingDaemon)obj;
              return infoMissingDaemon1.item.Equals(infoMissingDaemon2.item);
            case 5:
              var infoMissingSliceMapping1 = (InstrumentInfoMsg.MissingSliceMapping)@this;
              var infoMissingSliceMapping2 = (InstrumentInfoMsg.MissingSliceMapping)obj;
              return infoMissingSliceMapping1.item.Equals(infoMissingSliceMapping2.item);
            case 6:
              var dataSliceMappingError1 = (InstrumentInfoMsg.DataSliceMappingError)@this;
              var dataSliceMappingError2 = (InstrumentInfoMsg.DataSliceMappingError)obj;
              return string.Equals(dataSliceMappingError1.item, dataSliceMappingError2.item);
            case 9:
              var infobWorkflowError1 = (InstrumentInfoMsg.InfoWorkflowError)@this;
              var infobWorkflowError2 = (InstrumentInfoMsg.InfoWorkflowError)obj;
              return infobWorkflowError1.item.Equals(infobWorkflowError2.item);
            case 12:
              var dataActorsError1 = (InstrumentInfoMsg.DataActorsError)@this;
              var dataActorsError2 = (InstrumentInfoMsg.DataActorsError)obj;
              return string.Equals(dataActorsError1.item, dataActorsError2.item);
            default:
              return true;
          }
        }

        //
        // Public daemon info data
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class DaemonInfo : IEquatable<DaemonInfo>, System.Collections.IStructuralEquatable, IComparable<DaemonInfo>, IComparable, System.Collections.IStructuralComparable
          {
            /// <summary>
            /// Backing field for info and the first key in ordering, hashing and equality.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentInfo _info;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public InstrumentInfo info
            {
              [DebuggerNonUserCode]
              get
              { return this._info; }
            }

            /// <summary>
            /// Second comparison key, consulted only when info ties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonTypes.CommandDescription[] _commands;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public DaemonTypes.CommandDescription[] commands
            {
              [DebuggerNonUserCode]
              get
              { return this._commands; }
            }

            /// <summary>
            /// Last comparison key, consulted only when info and commands both tie.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonTypes.Alarm[] _alarms;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public DaemonTypes.Alarm[] alarms
            {
              [DebuggerNonUserCode]
              get
              { return this._alarms; }
            }

            /// <summary>
            /// Stores the three references as given; the arrays are not copied, so later changes a
            /// caller makes to them show through this record and change its hash. DynamicDependency
            /// keeps fields and properties for trimming.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentInfoActor.DaemonInfo))]
            public DaemonInfo(InstrumentInfo info, DaemonTypes.CommandDescription[] commands, DaemonTypes.Alarm[] alarms) {
              _info = info;
              _commands = commands;
              _alarms = alarms;

            }

            /// <summary>
            /// Formats with F#'s "%+A" pattern, which prints the record structurally with field
            /// names, including the array contents.
            /// </summary>
            public override string ToString()
            {
              return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DaemonInfo, string>>(new PrintfFormat<FSharpFunc<DaemonInfo, string>, Unit, string, string, DaemonInfo>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically by info, then commands, then alarms, returning the first
            /// non-zero result. A null sorts before any instance, and two nulls compare equal.
            /// </summary>
            public int CompareTo(DaemonInfo obj) {
              if ((this) != null)
              {
                if ((obj) != null)
                {
                  // info is compared through IStructuralComparable with F#'s generic comparer, so
                  // nested records and arrays are ordered by content rather than by reference.
                  int num = ((System.Collections.IStructuralComparable)this._info).CompareTo(obj._info, LanguagePrimitives.GenericComparer);
                  if (num < 0)
                  { return num; }
                  else
                  {
                    if (num > 0)
                    { return num; }
                    else
                    {
                      // Array comparison uses F#'s generic comparison intrinsic, which compares
                      // the elements rather than the array references.
                      int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.CommandDescription []>(LanguagePrimitives.GenericComparer, this._commands, obj._commands);
                      if (num1 < 0)
                      { return num1; }
                      else
                      {
                        if (num1 > 0)
                        { return num1; }
                        else
                        { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.Alarm []>(LanguagePrimitives.GenericComparer, this._alarms, obj._alarms); }
                      }
                    }
                  }
                }
                else
                { return 1; }
              }
              else
              {
                // Reached only when this is null, for example through a static invocation: null
                // versus an instance gives -1.
                if ((obj) != null)
                { return -1; }
                else
                { return 0; }
              }
            }

            /// <summary>
            /// The direct cast throws InvalidCastException for a non-DaemonInfo argument, while
            /// null passes through and compares as smaller (result 1).
            /// </summary>
            public int CompareTo(object obj) {
              return this.CompareTo((DaemonInfo)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(DaemonInfo), but each field is compared with the caller's
            /// comparer instead of GenericComparer. This is what lets structural comparison of an
            /// enclosing type flow through this record.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
              var daemonInfo = (DaemonInfo)obj;
              if ((this) != null)
              {
                if ((DaemonInfo)obj != null)
                {
                  int num = ((System.Collections.IStructuralComparable)this._info).CompareTo(daemonInfo._info, comp);
                  if (num < 0)
                  { return num; }
                  else
                  {
                    if (num > 0)
                    { return num; }
                    else
                    {
                      int num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.CommandDescription []>(comp, this._commands, daemonInfo._commands);
                      if (num1 < 0)
                      { return num1; }
                      else
                      {
                        if (num1 > 0)
                        { return num1; }
                        else
                        { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.Alarm []>(comp, this._alarms, daemonInfo._alarms); }
                      }
                    }
                  }
                }
                else
                { return 1; }
              }
              else
              {
                if ((DaemonInfo)obj != null)
                { return -1; }
                else
                { return 0; }
              }
            }

            /// <summary>
            /// Folds the fields into one hash in the order alarms, commands, info. Each step
            /// computes num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), so
            /// starting from num = 0 the first step is just -1640531527 + alarmsHash. Field order
            /// matters, so swapping two fields' values changes the result.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
              if ((this) == null)
              { return 0; }
              else
              {
                int num = 0;
                // Hashing arrays through the intrinsic with comp hashes their elements. This keeps
                // the hash consistent with the element-wise equality used in Equals.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DaemonTypes.Alarm []>(comp, this._alarms) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DaemonTypes.CommandDescription []>(comp, this._commands) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this._info.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so two records that Equals reports equal also
            /// produce the same hash.
            /// </summary>
            public sealed override int GetHashCode() {
              return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null or any other type instead of throwing, unlike
            /// CompareTo(object).
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
              var other = obj as DaemonInfo;
              if ((object)other != null)
              {
                return this.Equals(other, comp);
              }
              else
              { return false; }
            }

            /// <summary>
            /// Checks info, then commands, then alarms with the given comparer, stopping at the
            /// first mismatch. Two nulls are equal, and null versus an instance is not.
            /// </summary>
            public bool Equals(DaemonInfo obj, System.Collections.IEqualityComparer comp) {
              if ((this) != null)
              {
                if ((obj) != null)
                {
                  if (this._info.Equals(obj._info, comp))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DaemonTypes.CommandDescription []>(comp, this._commands, obj._commands))
                    { return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DaemonTypes.Alarm []>(comp, this._alarms, obj._alarms); }
                    else
                    { return false; }
                  }
                  else
                  { return false; }
                }
                else
                { return false; }
              }
              else
              { return (obj == null); }
            }

            /// <summary>
            /// Same field-by-field check as the comparer overload, without an external comparer.
            /// </summary>
            public bool Equals(DaemonInfo obj) {
              if ((this) != null)
              {
                if ((obj) != null)
                {
                  if (this._info.Equals(obj._info))
                  {
                    // The ER equality intrinsics use equivalence-relation semantics, under which a
                    // NaN float equals itself. A nested NaN therefore does not make a record
                    // unequal to itself, and Equals stays usable as a dictionary key test.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DaemonTypes.CommandDescription []>(this._commands, obj._commands))
                    { return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DaemonTypes.Alarm []>(this._alarms, obj._alarms); }
                    else
                    { return false; }
                  }
                  else
                  { return false; }
                }
                else
                { return false; }
              }
              else
              { return (obj == null); }
            }

            /// <summary>
            /// Type test via "as", so any non-DaemonInfo argument or null yields false; a
            /// DaemonInfo delegates to the typed overload.
            /// </summary>
            public sealed override bool Equals(object obj) {
              var other = obj as DaemonInfo;
              if ((object)other != null)
              {
                return this.Equals(other);
              }
              else
              { return false; }
            }
          }

        //
        // Start the Info actor
        [CompilationArgumentCounts(new int[] {1, 1, 1, 1})]
        public static IActorRef<StopInstrument> start(IActorRefFactory parent, FSU.EndPoint.HostPort endPoint, LockoutInfo lockoutInfo, Receivers recv) {
          // Public entry point: forwards the caller's parent, endpoint, lockout info and receivers
          // to startImpl. It also supplies a DaemonActorFactory built from the same lockoutInfo
          // and the default instrument definitions. The returned reference accepts StopInstrument
          // messages, and callers that need a different factory or definitions have to go through
          // startImpl.
          return startImpl(parent, endPoint, lockoutInfo, recv, new DaemonActorFactory(lockoutInfo), InstrumentDefs.defaultInstrumentDefs);
        }
      }
}
