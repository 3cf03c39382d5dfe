/*
 * Defines an Akkling actor's message and result unions and the work it does. It copies an
 * experiment's .dyno file and .pdf report to a network folder or a USB drive, and checks whether a
 * network folder can take exports. ExportActorMsg is the inbox union and ExportResult the outcome
 * union. ExportActorBehavior binds an autoDelete callback, export settings and a publisher
 * reference, and passes each actor context to handleMessages, which binds the next received
 * message to HandleMessage. File work runs in closures such as CopyToNetwork and
 * CheckNetworkLocation, wrapped by catchExportErrors so exceptions become ExportResult cases.
 * runAsUser can run such a closure under other Windows credentials and returns a caller-chosen
 * fallback when anything throws.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Event;
using Akkling;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using Microsoft.FSharp.Core;
using SimpleImpersonation;
using TORRETO.Common;
using static TORRETO.Dynamo.Management.XML.Config;

namespace TORRETO.Dynamo.Management.Export;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ExportActor
{
    /// <summary>
    /// Outcome of an export or validation: a ten-case union with no payloads, each case held as one
    /// cached instance whose _tag is 0 to 9. Equality, ordering and hashing all reduce to that tag,
    /// so Success (5) sorts after WriteError (4) and before Valid (6). Renumbering the cases
    /// changes both the sort order and the hash of every value.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ExportResult : IEquatable<ExportActor.ExportResult>, IStructuralEquatable, IComparable<ExportActor.ExportResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number fixed at construction; the Is* properties, CompareTo, Equals and GetHashCode
        /// read nothing else.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// One shared instance per case, built when the class initialises; the static case
        /// properties below always return these, so code that uses them gets the same object for a
        /// given case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_DirectoryNotFound = new ExportActor.ExportResult(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_FileNotFound = new ExportActor.ExportResult(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_UnauthorizedAccess = new ExportActor.ExportResult(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_InvalidCredentials = new ExportActor.ExportResult(3);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_WriteError = new ExportActor.ExportResult(4);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_Success = new ExportActor.ExportResult(5);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_Valid = new ExportActor.ExportResult(6);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_NotOnNetwork = new ExportActor.ExportResult(7);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_NetworkPathNotFound = new ExportActor.ExportResult(8);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ExportActor.ExportResult _unique_UnknownError = new ExportActor.ExportResult(9);

        /// <summary>
        /// Exposes _tag for switching on the case; the numbers follow the order of the _unique_
        /// fields, 0 for DirectoryNotFound through 9 for UnknownError.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Supplies the debugger window text named in the DebuggerDisplay attribute, using F#
        /// structured formatting with the "%+0.8A" pattern.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExportActor.ExportResult, string>>((PrintfFormat<FSharpFunc<ExportActor.ExportResult, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExportActor.ExportResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats with F# "%+A" structured printing, which for a payload-free case gives its case
        /// name, for example Success.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExportActor.ExportResult, string>>((PrintfFormat<FSharpFunc<ExportActor.ExportResult, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExportActor.ExportResult, string>, Unit, string, string, ExportActor.ExportResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Each Is* property compares Tag with one fixed number, so for any of the ten shared
        /// instances exactly one of them is true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDirectoryNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFileNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnauthorizedAccess
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInvalidCredentials
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsWriteError
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 4;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSuccess
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 5;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsValid
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 6;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNotOnNetwork
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 7;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNetworkPathNotFound
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 8;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUnknownError
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 9;
            }
        }

        /// <summary>
        /// Stores the tag without a range check; a value outside 0 to 9 would leave every Is*
        /// property false.
        /// </summary>
        [DebuggerNonUserCode]
        internal ExportResult(int _tag)  : base()
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Orders by case number alone: equal tags give 0, otherwise the tag difference, so
        /// Success.CompareTo(DirectoryNotFound) is 5 - 0 = 5. A null argument gives 1, placing null
        /// before every instance.
        /// </summary>
        public int CompareTo(ExportActor.ExportResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int objTag = obj._tag;
                    if (thisTag == objTag)
                    {
                        return 0;
                    }

                    return thisTag - objTag;
                }

                return 1;
            }

            if (obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Each static accessor returns a shared instance; the CompilationMapping number on each
        /// getter is its case number and must agree with the tag given to the matching _unique_
        /// field.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult DirectoryNotFound
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return ExportActor.ExportResult._unique_DirectoryNotFound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult FileNotFound
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return ExportActor.ExportResult._unique_FileNotFound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult UnauthorizedAccess
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return ExportActor.ExportResult._unique_UnauthorizedAccess;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult InvalidCredentials
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return ExportActor.ExportResult._unique_InvalidCredentials;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult WriteError
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            get
            {
                return ExportActor.ExportResult._unique_WriteError;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult Success
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            get
            {
                return ExportActor.ExportResult._unique_Success;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult Valid
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            get
            {
                return ExportActor.ExportResult._unique_Valid;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult NotOnNetwork
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            get
            {
                return ExportActor.ExportResult._unique_NotOnNetwork;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult NetworkPathNotFound
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            get
            {
                return ExportActor.ExportResult._unique_NetworkPathNotFound;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ExportActor.ExportResult UnknownError
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            get
            {
                return ExportActor.ExportResult._unique_UnknownError;
            }
        }

        /// <summary>
        /// Non-generic comparison used by sorting APIs; the cast throws InvalidCastException for
        /// any other type, and a null obj reaches the typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ExportActor.ExportResult)obj);
        }

        /// <summary>
        /// Structural comparison; comp is not used because no case has a payload, so the result
        /// matches CompareTo(ExportResult). The cast runs before the null checks, so an argument of
        /// another type throws.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ExportActor.ExportResult other = (ExportActor.ExportResult)obj;
            if (this != null)
            {
                if ((ExportActor.ExportResult)obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }

                    return thisTag - otherTag;
                }

                return 1;
            }

            if ((ExportActor.ExportResult)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, so Valid hashes to 6; comp goes unused because there is no
        /// payload to hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return this._tag;
            }

            return 0;
        }

        /// <summary>
        /// Goes through the structural overload with F#'s generic equality comparer so both hash
        /// paths give the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The as-cast makes an argument of another type return false instead of throwing, unlike
        /// the non-generic CompareTo.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ExportActor.ExportResult other = obj as ExportActor.ExportResult;
                if (other != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    return thisTag == otherTag;
                }
                return false;
            }

            return !(obj != null);
        }

        /// <summary>
        /// Two values are equal exactly when their tags match; a null obj is unequal to any
        /// instance.
        /// </summary>
        public bool Equals(ExportActor.ExportResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int objTag = obj._tag;
                    return thisTag == objTag;
                }
                return false;
            }

            return !(obj != null);
        }

        /// <summary>
        /// Filters out null and other types before delegating, which keeps Equals in line with
        /// GetHashCode: equal values share a tag and therefore a hash.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ExportActor.ExportResult other = obj as ExportActor.ExportResult;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Messages the export actor accepts: an abstract union whose four nested case classes are
    /// NetworkExport (tag 0), USBExport (1), ValidateNetworkExportLocation (2) and MobileQRExported
    /// (3). Values are built through the New* factories, and each case constructor passes its fixed
    /// tag to the base. Equality, hashing and ordering look at the tag first and then at the
    /// payload of the matching case.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public  abstract class ExportActorMsg : IEquatable<ExportActor.ExportActorMsg>, IStructuralEquatable, IComparable<ExportActor.ExportActorMsg>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Set by each case subclass through the base constructor; the switch statements below cast
        /// this to the subclass chosen by the tag, so tag and subclass must stay in step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Factory for case 0; the payload is an experiment record, and CopyToNetwork reads its
        /// name to build the file names.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExportActor.ExportActorMsg NewNetworkExport(ExperimentInfo<int, string> item)
        {
            return new ExportActor.ExportActorMsg.NetworkExport(item);
        }

        /// <summary>
        /// Factory for case 1; the USB payload supplies the name, target drive, replace flag and
        /// experiment id that CopyToUSB reads, and one of its type arguments is
        /// IActorRef&lt;ExportResult&gt;.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ExportActor.ExportActorMsg NewUSBExport(USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> item)
        {
            return new ExportActor.ExportActorMsg.USBExport(item);
        }

        /// <summary>
        /// Factory for case 2; the payload holds the folder path, an optional
        /// IActorRef&lt;ExportResult&gt; and an optional pair of strings.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ExportActor.ExportActorMsg NewValidateNetworkExportLocation(NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> item)
        {
            return new ExportActor.ExportActorMsg.ValidateNetworkExportLocation(item);
        }

        /// <summary>
        /// Factory for case 3; the only payload is an integer experiment id, stored unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static ExportActor.ExportActorMsg NewMobileQRExported(int _experimentId)
        {
            return new ExportActor.ExportActorMsg.MobileQRExported(_experimentId);
        }

        /// <summary>
        /// Case number 0 to 3, for switching without type tests.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Supplies the debugger window text named in DebuggerDisplay, formatted with F# structured
        /// printing.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExportActor.ExportActorMsg, string>>((PrintfFormat<FSharpFunc<ExportActor.ExportActorMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExportActor.ExportActorMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Prints the case name followed by its payload, using F# "%+A" formatting.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExportActor.ExportActorMsg, string>>((PrintfFormat<FSharpFunc<ExportActor.ExportActorMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExportActor.ExportActorMsg, string>, Unit, string, string, ExportActor.ExportActorMsg>("%+A")).Invoke(this);
        }

        /// <summary>
        /// True only for tag 0; the payload then sits on the NetworkExport subclass and is reached
        /// through a cast or a type test.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNetworkExport
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsUSBExport
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsValidateNetworkExportLocation
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMobileQRExported
        {
            [DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// Called by each nested case constructor with that case's tag.
        /// </summary>
        [DebuggerNonUserCode]
        internal ExportActorMsg(int _tag)  : base()
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Different cases are ordered by tag difference, so NetworkExport sorts before
        /// MobileQRExported (0 - 3 = -3). The same case compares payloads with F#'s generic
        /// comparer. The default arm serves tag 0, so a new case added without its own arm would
        /// reach a cast to NetworkExport and throw InvalidCastException.
        /// </summary>
        public int CompareTo(ExportActor.ExportActorMsg obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int objTag = obj._tag;
                    if (thisTag == objTag)
                    {
                        // This overload always uses F#'s generic comparer; the structural overload
                        // below passes the caller's comp to the payload comparison instead.
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        switch (this.Tag)
                        {
                            case 1:
                            {
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> thisItem = ((ExportActor.ExportActorMsg.USBExport)this).item;
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> objItem = ((ExportActor.ExportActorMsg.USBExport)obj).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>>(comparer, thisItem, objItem);
                            }
                            case 2:
                            {
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> thisItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)this).item;
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> objItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)obj).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>>(comparer, thisItem, objItem);
                            }
                            case 3:
                            {
                                int thisId = ((ExportActor.ExportActorMsg.MobileQRExported)this)._experimentId;
                                int objId = ((ExportActor.ExportActorMsg.MobileQRExported)obj)._experimentId;
                                // Gives -1, 0 or 1 without subtracting the ids, so ids far apart
                                // cannot overflow; ids 3 and 9 give 0 - 1 = -1.
                                return (thisId > objId ? 1 : 0) - (thisId < objId ? 1 : 0);
                            }
                            default:
                            {
                                ExperimentInfo<int, string> thisItem = ((ExportActor.ExportActorMsg.NetworkExport)this).item;
                                ExperimentInfo<int, string> objItem = ((ExportActor.ExportActorMsg.NetworkExport)obj).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ExperimentInfo<int, string>>(comparer, thisItem, objItem);
                            }
                        }
                    }

                    // Tags differ here; USBExport against ValidateNetworkExportLocation gives 1 -
                    // 2 = -1.
                    return thisTag - objTag;
                }

                // A null argument sorts before any message.
                return 1;
            }

            if (obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Non-generic comparison; an argument that is not an ExportActorMsg throws
        /// InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ExportActor.ExportActorMsg)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(ExportActorMsg), but payloads are compared with the supplied
        /// comp, so an outer structural comparison passes its comparer down to the payload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ExportActor.ExportActorMsg other = (ExportActor.ExportActorMsg)obj;
            if (this != null)
            {
                if ((ExportActor.ExportActorMsg)obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        switch (this.Tag)
                        {
                            case 1:
                            {
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> thisItem = ((ExportActor.ExportActorMsg.USBExport)this).item;
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> otherItem = ((ExportActor.ExportActorMsg.USBExport)other).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>>(comp, thisItem, otherItem);
                            }
                            case 2:
                            {
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> thisItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)this).item;
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> otherItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)other).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>>(comp, thisItem, otherItem);
                            }
                            case 3:
                            {
                                int thisId = ((ExportActor.ExportActorMsg.MobileQRExported)this)._experimentId;
                                int otherId = ((ExportActor.ExportActorMsg.MobileQRExported)other)._experimentId;
                                return (thisId > otherId ? 1 : 0) - (thisId < otherId ? 1 : 0);
                            }
                            default:
                            {
                                ExperimentInfo<int, string> thisItem = ((ExportActor.ExportActorMsg.NetworkExport)this).item;
                                ExperimentInfo<int, string> otherItem = ((ExportActor.ExportActorMsg.NetworkExport)other).item;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ExperimentInfo<int, string>>(comp, thisItem, otherItem);
                            }
                        }
                    }

                    return thisTag - otherTag;
                }

                return 1;
            }

            if ((ExportActor.ExportActorMsg)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Mixes the case number into the payload hash. hash starts at the tag, then becomes
        /// -1640531527 + payloadHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2). For MobileQRExported
        /// with id 7, 3 &lt;&lt; 6 is 192 and 3 &gt;&gt; 2 is 0, so the result is -1640531527 + 7 +
        /// 192 = -1640531328.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash;
                switch (this.Tag)
                {
                    case 1:
                    {
                        USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> item = ((ExportActor.ExportActorMsg.USBExport)this).item;
                        hash = 1;
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>>(comp, item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 2:
                    {
                        NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> item = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)this).item;
                        hash = 2;
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>>(comp, item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 3:
                    {
                        ExportActor.ExportActorMsg.MobileQRExported mobileQRExported = (ExportActor.ExportActorMsg.MobileQRExported)this;
                        hash = 3;
                        hash = -1640531527 + (mobileQRExported._experimentId + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    default:
                    {
                        ExperimentInfo<int, string> item = ((ExportActor.ExportActorMsg.NetworkExport)this).item;
                        // For tag 0 both shift terms are 0, so the hash is -1640531527 plus the
                        // experiment record's hash.
                        hash = 0;
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ExperimentInfo<int, string>>(comp, item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so that this hash agrees with Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only when both values are the same case and their payloads are equal under comp; a
        /// different case, or an obj that is not a message, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ExportActor.ExportActorMsg other = obj as ExportActor.ExportActorMsg;
                if (other != null)
                {
                    int thisTag = this._tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        switch (this.Tag)
                        {
                            case 1:
                            {
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> thisItem = ((ExportActor.ExportActorMsg.USBExport)this).item;
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> otherItem = ((ExportActor.ExportActorMsg.USBExport)other).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>>(comp, thisItem, otherItem);
                            }
                            case 2:
                            {
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> thisItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)this).item;
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> otherItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)other).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>>(comp, thisItem, otherItem);
                            }
                            case 3:
                                // MobileQRExported payloads are plain ints, compared directly
                                // without comp.
                                return ((ExportActor.ExportActorMsg.MobileQRExported)this)._experimentId == ((ExportActor.ExportActorMsg.MobileQRExported)other)._experimentId;
                            default:
                            {
                                ExperimentInfo<int, string> thisItem = ((ExportActor.ExportActorMsg.NetworkExport)this).item;
                                ExperimentInfo<int, string> otherItem = ((ExportActor.ExportActorMsg.NetworkExport)other).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ExperimentInfo<int, string>>(comp, thisItem, otherItem);
                            }
                        }
                    }

                    return false;
                }
                return false;
            }

            return !(obj != null);
        }

        /// <summary>
        /// Typed equality used by Equals(object): same tag and structurally equal payloads, with no
        /// comparer passed to the payload check.
        /// </summary>
        public bool Equals(ExportActor.ExportActorMsg obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int objTag = obj._tag;
                    if (thisTag == objTag)
                    {
                        switch (this.Tag)
                        {
                            case 1:
                            {
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> thisItem = ((ExportActor.ExportActorMsg.USBExport)this).item;
                                USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> objItem = ((ExportActor.ExportActorMsg.USBExport)obj).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>>(thisItem, objItem);
                            }
                            case 2:
                            {
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> thisItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)this).item;
                                NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> objItem = ((ExportActor.ExportActorMsg.ValidateNetworkExportLocation)obj).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>>(thisItem, objItem);
                            }
                            case 3:
                                return ((ExportActor.ExportActorMsg.MobileQRExported)this)._experimentId == ((ExportActor.ExportActorMsg.MobileQRExported)obj)._experimentId;
                            default:
                            {
                                ExperimentInfo<int, string> thisItem = ((ExportActor.ExportActorMsg.NetworkExport)this).item;
                                ExperimentInfo<int, string> objItem = ((ExportActor.ExportActorMsg.NetworkExport)obj).item;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ExperimentInfo<int, string>>(thisItem, objItem);
                            }
                        }
                    }

                    return false;
                }
                return false;
            }

            return !(obj != null);
        }

        /// <summary>
        /// The as-cast turns null or another type into false before the typed check runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ExportActor.ExportActorMsg other = obj as ExportActor.ExportActorMsg;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Case 0 message, requesting a network export of one experiment; the debugger shows its
        /// payload through NetworkExportDebugView.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(NetworkExportDebugView))]
        public class NetworkExport : ExportActorMsg
        {
            /// <summary>
            /// Immutable payload that the base class's equality, hashing and comparison code reads
            /// directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ExperimentInfo<int, string> item;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ExperimentInfo<int, string> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerNonUserCode]
            internal NetworkExport(ExperimentInfo<int, string> item)  : base(0)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case 1 message; its payload carries the source name, target drive, overwrite flag and
        /// experiment id that CopyToUSB needs.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(USBExportDebugView))]
        public class USBExport : ExportActorMsg
        {
            /// <summary>
            /// Read directly by the base class and copied into CopyToUSB and ReplyUSBExport.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> item;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerNonUserCode]
            internal USBExport(USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> item)  : base(1)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case 2 message; CheckNetworkLocation reads only the path from its payload.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ValidateNetworkExportLocationDebugView))]
        public class ValidateNetworkExportLocation : ExportActorMsg
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> item;

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerNonUserCode]
            internal ValidateNetworkExportLocation(NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> item)  : base(2)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// Case 3 message; unlike the other cases, its public accessor is the lowercase
        /// experimentId property rather than Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MobileQRExportedDebugView))]
        public class MobileQRExported : ExportActorMsg
        {
            /// <summary>
            /// Compared directly as an int in CompareTo, Equals and GetHashCode.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _experimentId;

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public int experimentId
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._experimentId;
                }
            }

            [DebuggerNonUserCode]
            internal MobileQRExported(int _experimentId)  : base(3)
            {
                this._experimentId = _experimentId;
            }
        }

        /// <summary>
        /// Debugger proxy showing only the NetworkExport payload, keeping the base-class tag out of
        /// view.
        /// </summary>
        [SpecialName]
        internal class NetworkExportDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExportActor.ExportActorMsg.NetworkExport _obj;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ExperimentInfo<int, string> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public NetworkExportDebugView(ExportActor.ExportActorMsg.NetworkExport obj)  : base()
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy showing only the USB request payload.
        /// </summary>
        [SpecialName]
        internal class USBExportDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExportActor.ExportActorMsg.USBExport _obj;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public USBExportDebugView(ExportActor.ExportActorMsg.USBExport obj)  : base()
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy showing only the location payload.
        /// </summary>
        [SpecialName]
        internal class ValidateNetworkExportLocationDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExportActor.ExportActorMsg.ValidateNetworkExportLocation _obj;

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerNonUserCode]
            public ValidateNetworkExportLocationDebugView(ExportActor.ExportActorMsg.ValidateNetworkExportLocation obj)  : base()
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy showing only the experiment id.
        /// </summary>
        [SpecialName]
        internal class MobileQRExportedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ExportActor.ExportActorMsg.MobileQRExported _obj;

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public int experimentId
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj._experimentId;
                }
            }

            [DebuggerNonUserCode]
            public MobileQRExportedDebugView(ExportActor.ExportActorMsg.MobileQRExported obj)  : base()
            {
                this._obj = obj;
            }
        }
    }

    /// <summary>
    /// A function from actor context to effect, the shape Akkling uses for actor behaviours. It
    /// keeps the three values given at construction and passes them, with each context, to
    /// handleMessages. The fields are public and writable, so replacing one affects later
    /// invocations.
    /// </summary>
    [Serializable]
    internal sealed class ExportActorBehavior : FSharpFunc<Actor<ExportActor.ExportActorMsg>, Effect<ExportActor.ExportActorMsg>>
    {
        /// <summary>
        /// Called with an experiment id after a USB copy when
        /// ExportSettings.AutoDeleteAfterUSBExport is set.
        /// </summary>
        public FSharpFunc<int, Unit> autoDelete;

        /// <summary>
        /// Supplies NetworkExportLocation and AutoDeleteAfterUSBExport to the work closures.
        /// </summary>
        public ExportSettings exportSettings;

        /// <summary>
        /// Passed on to handleMessages as its publisher argument.
        /// </summary>
        public IActorRef<ExportActor.ExportResult> pub;

        [DebuggerNonUserCode]
        internal ExportActorBehavior(FSharpFunc<int, Unit> autoDelete, ExportSettings exportSettings, IActorRef<ExportActor.ExportResult> pub)  : base()
        {
            this.autoDelete = autoDelete;
            this.exportSettings = exportSettings;
            this.pub = pub;
        }

        /// <summary>
        /// The argument order changes here: handleMessages takes pub before autoDelete, so swapping
        /// them would not compile, but keep the order in mind when editing either signature.
        /// </summary>
        public override Effect<ExportActor.ExportActorMsg> Invoke(Actor<ExportActor.ExportActorMsg> ctx)
        {
            return ExportActor.Private.handleMessages(ctx, this.pub, this.autoDelete, this.exportSettings);
        }
    }

    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private
    {
        /// <summary>
        /// Returns true only for a drive-letter path whose root is a fixed disk. Paths starting
        /// with a slash or backslash, including UNC paths such as \\server\share, return false at
        /// once. Removable, mapped network and optical roots return false through DriveType. Any
        /// exception also gives false, such as a null path or a relative path whose root is empty.
        /// </summary>
        internal static bool isLocalDrive(string path)
        {
            bool result;
            try
            {
                // A leading separator marks a path with no drive letter, which is treated as not
                // local before DriveInfo is consulted.
                if (path.StartsWith("/") || path.StartsWith("\\"))
                {
                    result = false;
                }
                else
                {
                    // Path.GetPathRoot keeps only the drive part, for example D:\ from
                    // D:\exports\run, and DriveInfo then inspects that drive.
                    DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(path));
                    // A root on an internal disk gives Fixed and true, while a USB stick gives
                    // Removable and false.
                    result = (driveInfo.DriveType == DriveType.Fixed);
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs func under the given Windows credentials through SimpleImpersonation and returns
        /// its result, or returns error when the logon or func throws. LogonType.NewCredentials
        /// keeps the local identity and applies the credentials to outbound network access. Only
        /// the username is logged; the password goes into UserCredentials and nowhere else here.
        /// </summary>
        internal static res runAsUser<res>(Actor<ExportActor.ExportActorMsg> ctx, string username, string password, FSharpFunc<Unit, res> func, res error)
        {
            string text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, string>("Running code as: %P()", new object[]
            {
                username
            }, null));
            LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, text);
            UserCredentials userCredentials = new UserCredentials(username, password);
            res result;
            try
            {
                // func is wrapped in a RunAsUserFunc so it can be passed as a Func<res>. It
                // executes inside the impersonated context, so exceptions it raises also land in
                // the catch below.
                result = Impersonation.RunAsUser<res>(userCredentials, LogonType.NewCredentials, new Func<res>(new ExportActor.Private.RunAsUserFunc<res>(func).Invoke));
            }
            catch (Exception e)
            {
                text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Tuple<string, Exception>>("Got error when trying to impersonate user %P(): %P()", new object[]
                {
                    username,
                    e
                }, null));
                LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, text);
                // Any exception becomes the caller-chosen fallback, so callers must pass a res
                // value that signals failure.
                result = error;
            }
            return result;
        }

        /// <summary>
        /// Runs f and converts exceptions into ExportResult cases, logging each one at error level.
        /// The two not-found types derive from IOException and are tested first so they map to
        /// their own cases. A result returned normally by f passes through unchanged.
        /// </summary>
        internal static ExportActor.ExportResult catchExportErrors(Actor<ExportActor.ExportActorMsg> ctx, FSharpFunc<Unit, ExportActor.ExportResult> f)
        {
            ExportActor.ExportResult result;
            try
            {
                // null is the F# unit value here.
                result = f.Invoke(null);
            }
            catch (Exception e)
            {
                if (e is DirectoryNotFoundException directoryNotFound)
                {
                    string text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, DirectoryNotFoundException>("directory location not found: %P()", new object[]
                    {
                        directoryNotFound
                    }, null));
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, text);
                    result = ExportActor.ExportResult.DirectoryNotFound;
                }
                else if (e is FileNotFoundException fileNotFound)
                {
                    string text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, FileNotFoundException>("file location not found: %P()", new object[]
                    {
                        fileNotFound
                    }, null));
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, text);
                    result = ExportActor.ExportResult.FileNotFound;
                }
                else if (e is IOException loginError && loginError.Message.Contains("The user name or password is incorrect"))
                {
                    // Unlike the other branches, this logs fixed text without the exception
                    // details.
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, "User supplied invalid login credentials");
                    result = ExportActor.ExportResult.InvalidCredentials;
                }
                else if (e is IOException networkPathError && networkPathError.Message.Contains("The network path was not found"))
                {
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, "Network path not found");
                    result = ExportActor.ExportResult.NetworkPathNotFound;
                }
                else if (e is UnauthorizedAccessException accessDenied)
                {
                    string text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, UnauthorizedAccessException>("access to location denied: %P()", new object[]
                    {
                        accessDenied
                    }, null));
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, text);
                    result = ExportActor.ExportResult.UnauthorizedAccess;
                }
                else
                {
                    string text = PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Exception>("Got unknown error: %P()", new object[]
                    {
                        e
                    }, null));
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, text);
                    result = ExportActor.ExportResult.UnknownError;
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps CopyToNetwork in catchExportErrors, so any copy failure comes back as an
        /// ExportResult instead of an exception; the unit argument is not read.
        /// </summary>
        internal static ExportActor.ExportResult exportToNetwork(Actor<ExportActor.ExportActorMsg> ctx, ExportSettings exportSettings, ExperimentInfo<int, string> info, Unit unitVar0)
        {
             return ExportActor.Private.catchExportErrors(ctx, new ExportActor.Private.CopyToNetwork(exportSettings, info));
        }

        /// <summary>
        /// Checks the folder through CheckNetworkLocation inside catchExportErrors; the result is
        /// NotOnNetwork, Valid, or one of the error cases.
        /// </summary>
        internal static ExportActor.ExportResult validateNetworkLocation(Actor<ExportActor.ExportActorMsg> ctx, NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> info, Unit unitVar0)
        {
            return ExportActor.Private.catchExportErrors(ctx, new ExportActor.Private.CheckNetworkLocation(info));
        }

        /// <summary>
        /// Builds the actor's effect. ctx.Receive waits for the next message, and Bind hands it to
        /// HandleMessage together with the captured publisher, autoDelete callback and settings.
        /// Combine then sequences that effect with IgnoreEffect, which yields Ignore.
        /// </summary>
        [CompilationArgumentCounts(new int [] { 1, 1, 1, 1 })]
        internal static Effect<ExportActor.ExportActorMsg> handleMessages(Actor<ExportActor.ExportActorMsg> ctx, IActorRef<ExportActor.ExportResult> publisher, FSharpFunc<int, Unit> autoDelete, ExportSettings exportSettings)
        {
            return ComputationExpressions.actor.Combine<ExportActor.ExportActorMsg>(ComputationExpressions.actor.Bind<ExportActor.ExportActorMsg>(ctx.Receive(), new ExportActor.Private.HandleMessage(ctx, publisher, autoDelete, exportSettings)), ExportActor.Private.IgnoreEffect.Instance);
        }

        /// <summary>
        /// Adapter that turns an F# unit function into an instance method that runAsUser can bind
        /// to a Func&lt;res&gt; delegate.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class RunAsUserFunc<res>
        {
            public FSharpFunc<Unit, res> func;

            public RunAsUserFunc(FSharpFunc<Unit, res> func)  : base()
            {
                this.func = func;
            }

            internal res Invoke()
            {
                // Passes null as the F# unit argument.
                return this.func.Invoke(null);
            }
        }

        /// <summary>
        /// Copies an experiment's .dyno file, and its .pdf report when one exists, from the local
        /// Experiments and Reports folders to ExportSettings.NetworkExportLocation. It returns
        /// Success only after every copy has finished.
        /// </summary>
        [Serializable]
        internal sealed class CopyToNetwork : FSharpFunc<Unit, ExportActor.ExportResult>
        {
            public ExportSettings exportSettings;

            public ExperimentInfo<int, string> info;

            [DebuggerNonUserCode]
            internal CopyToNetwork(ExportSettings exportSettings, ExperimentInfo<int, string> info)  : base()
            {
                this.exportSettings = exportSettings;
                this.info = info;
            }

            public override ExportActor.ExportResult Invoke(Unit unitVar0)
            {
                // File.Copy without an overwrite flag throws IOException if the target exists, and
                // an absent source throws FileNotFoundException; both are left to
                // catchExportErrors. With name Run12, Run12.dyno is copied from Experiments to
                // Run12.dyno in NetworkExportLocation.
                File.Copy(Path.Combine(Directories.directories.Experiments, this.info.name + ".dyno"), Path.Combine(this.exportSettings.NetworkExportLocation, this.info.name + ".dyno"));
                string path = Path.Combine(Directories.directories.Reports, this.info.name + ".pdf");
                // The report is optional here: without a .pdf only the .dyno is copied, and the
                // result is still Success.
                if (File.Exists(path))
                {
                    // This copy also refuses to overwrite, so an existing report at the target
                    // fails the export after the .dyno has already been written.
                    File.Copy(Path.Combine(Directories.directories.Reports, this.info.name + ".pdf"), Path.Combine(this.exportSettings.NetworkExportLocation, this.info.name + ".pdf"));
                }
                return ExportActor.ExportResult.Success;
            }
        }

        /// <summary>
        /// Closure capturing the context, settings and experiment so that exportToNetwork can run
        /// later with no other input. Its FSharpFunc&lt;Unit, ExportResult&gt; shape matches the
        /// func parameter of runAsUser.
        /// </summary>
        [Serializable]
        internal sealed class NetworkExportWork : FSharpFunc<Unit, ExportActor.ExportResult>
        {
            public Actor<ExportActor.ExportActorMsg> ctx;

            public ExportSettings exportSettings;

            public ExperimentInfo<int, string> info;

            [DebuggerNonUserCode]
            internal NetworkExportWork(Actor<ExportActor.ExportActorMsg> ctx, ExportSettings exportSettings, ExperimentInfo<int, string> info)  : base()
            {
                this.ctx = ctx;
                this.exportSettings = exportSettings;
                this.info = info;
            }

            public override ExportActor.ExportResult Invoke(Unit unitVar0)
            {
                // Forwards the unit argument, which exportToNetwork does not read.
                return ExportActor.Private.exportToNetwork(this.ctx, this.exportSettings, this.info, unitVar0);
            }
        }

        [Serializable]
        internal sealed partial class PublishResult : FSharpFunc<Unit, Effect<ExportActor.ExportActorMsg>>
        {
            /// <summary>
            /// Captured publisher and result; as an FSharpFunc from unit to effect, this closure
            /// turns them into an actor effect when invoked.
            /// </summary>
            public IActorRef<ExportActor.ExportResult> publisher;

            public ExportActor.ExportResult result;

            [DebuggerNonUserCode]
            internal PublishResult(IActorRef<ExportActor.ExportResult> publisher, ExportActor.ExportResult result)  : base()
            {
                this.publisher = publisher;
                this.result = result;
            }
        }

        [Serializable]
        internal sealed partial class ReplyUSBExport : FSharpFunc<Unit, Effect<ExportActor.ExportActorMsg>>
        {
            /// <summary>
            /// Captured USB request; CopyToUSB builds this closure as the step it combines after a
            /// successful copy.
            /// </summary>
            public USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info;

            [DebuggerNonUserCode]
            internal ReplyUSBExport(USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info)  : base()
            {
                this.info = info;
            }
        }

        /// <summary>
        /// Copies the .dyno and .pdf to the USB drive named in the request, optionally deletes the
        /// experiment, then continues with ReplyUSBExport.
        /// </summary>
        [Serializable]
        internal sealed class CopyToUSB : FSharpFunc<Unit, Effect<ExportActor.ExportActorMsg>>
        {
            public FSharpFunc<int, Unit> autoDelete;

            public ExportSettings exportSettings;

            public USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info;

            [DebuggerNonUserCode]
            internal CopyToUSB(FSharpFunc<int, Unit> autoDelete, ExportSettings exportSettings, USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info)  : base()
            {
                this.autoDelete = autoDelete;
                this.exportSettings = exportSettings;
                this.info = info;
            }

            public override Effect<ExportActor.ExportActorMsg> Invoke(Unit unitVar)
            {
                // The replace flag controls overwriting: when it is false, an existing file on the
                // drive makes File.Copy throw IOException, and nothing after this line runs.
                File.Copy(Path.Combine(Directories.directories.Experiments, this.info.name + ".dyno"), Path.Combine(this.info.drive, this.info.name + ".dyno"), this.info.replace);
                // Unlike the network copy, this does not check that the report exists. A USB
                // export therefore needs the .pdf in Reports; if it is absent, File.Copy throws
                // after the .dyno has already been written.
                File.Copy(Path.Combine(Directories.directories.Reports, this.info.name + ".pdf"), Path.Combine(this.info.drive, this.info.name + ".pdf"), this.info.replace);
                ComputationExpressions.ActorBuilder builder = ComputationExpressions.actor;
                ActorEffect<ExportActor.ExportActorMsg> actorEffect;
                // Deletion happens only after both copies return, so a failed copy never reaches
                // autoDelete.
                if (this.exportSettings.AutoDeleteAfterUSBExport)
                {
                    // autoDelete receives the experiment id from the request, not its name.
                    this.autoDelete.Invoke(this.info.id);
                    actorEffect = ActorEffect<ExportActor.ExportActorMsg>.Ignore;
                }
                else
                {
                    actorEffect = ActorEffect<ExportActor.ExportActorMsg>.Ignore;
                }
                // Both branches yield Ignore. Combine then runs ReplyUSBExport, so the reply step
                // follows the copy whether or not deletion ran.
                return builder.Combine<ExportActor.ExportActorMsg>(actorEffect, new ExportActor.Private.ReplyUSBExport(this.info));
            }
        }

        [Serializable]
        internal sealed partial class USBExportFailed : FSharpFunc<Exception, Effect<ExportActor.ExportActorMsg>>
        {
            /// <summary>
            /// Captures the context and USB request for a function that maps an Exception to an
            /// actor effect.
            /// </summary>
            public Actor<ExportActor.ExportActorMsg> ctx;

            public USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info;

            [DebuggerNonUserCode]
            internal USBExportFailed(Actor<ExportActor.ExportActorMsg> ctx, USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool> info)  : base()
            {
                this.ctx = ctx;
                this.info = info;
            }
        }

        /// <summary>
        /// Decides whether a path can take network exports. A path on a local fixed disk returns
        /// NotOnNetwork without touching the disk; otherwise the check writes and deletes a probe
        /// file and returns Valid.
        /// </summary>
        [Serializable]
        internal sealed class CheckNetworkLocation : FSharpFunc<Unit, ExportActor.ExportResult>
        {
            public NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> info;

            [DebuggerNonUserCode]
            internal CheckNetworkLocation(NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> info)  : base()
            {
                this.info = info;
            }

            public override ExportActor.ExportResult Invoke(Unit unitVar0)
            {
                // Mapped network drives and removable drives pass this test, because only
                // DriveType.Fixed counts as local, so a USB stick path is probed rather than
                // rejected.
                if (ExportActor.Private.isLocalDrive(this.info.path))
                {
                    return ExportActor.ExportResult.NotOnNetwork;
                }
                // The probe uses a fixed file name, so an existing PermissionCheck.tmp in the
                // folder is overwritten and then deleted.
                string path = Path.Combine(this.info.path, "PermissionCheck.tmp");
                // An empty file is enough to prove write access. A refusal here surfaces as an
                // exception, for example UnauthorizedAccessException, which catchExportErrors
                // reports as UnauthorizedAccess.
                File.WriteAllBytes(path, new byte[0]);
                // Deleting the probe also proves delete rights; if it throws, the probe file stays
                // behind and catchExportErrors supplies the error case.
                File.Delete(path);
                return ExportActor.ExportResult.Valid;
            }
        }

        /// <summary>
        /// Closure around validateNetworkLocation, with the same FSharpFunc&lt;Unit,
        /// ExportResult&gt; shape as NetworkExportWork.
        /// </summary>
        [Serializable]
        internal sealed class ValidateLocationWork : FSharpFunc<Unit, ExportActor.ExportResult>
        {
            public Actor<ExportActor.ExportActorMsg> ctx;

            public NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> info;

            [DebuggerNonUserCode]
            internal ValidateLocationWork(Actor<ExportActor.ExportActorMsg> ctx, NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>> info)  : base()
            {
                this.ctx = ctx;
                this.info = info;
            }

            public override ExportActor.ExportResult Invoke(Unit unitVar0)
            {
                // Forwards the unit argument, which validateNetworkLocation does not read.
                return ExportActor.Private.validateNetworkLocation(this.ctx, this.info, unitVar0);
            }
        }

        [Serializable]
        internal sealed partial class HandleMessage : FSharpFunc<ExportActor.ExportActorMsg, Effect<ExportActor.ExportActorMsg>>
        {
            /// <summary>
            /// State captured for HandleMessage, the function bound to each received message: the
            /// context that catchExportErrors and runAsUser log through, the publisher, the
            /// autoDelete callback and the export settings.
            /// </summary>
            public Actor<ExportActor.ExportActorMsg> ctx;

            public IActorRef<ExportActor.ExportResult> publisher;

            public FSharpFunc<int, Unit> autoDelete;

            public ExportSettings exportSettings;

            [DebuggerNonUserCode]
            internal HandleMessage(Actor<ExportActor.ExportActorMsg> ctx, IActorRef<ExportActor.ExportResult> publisher, FSharpFunc<int, Unit> autoDelete, ExportSettings exportSettings)  : base()
            {
                this.ctx = ctx;
                this.publisher = publisher;
                this.autoDelete = autoDelete;
                this.exportSettings = exportSettings;
            }
        }

        /// <summary>
        /// Closure returning the Ignore effect, which handleMessages combines after the message
        /// handler.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreEffect : FSharpFunc<Unit, Effect<ExportActor.ExportActorMsg>>
        {
            [DebuggerNonUserCode]
            internal IgnoreEffect()  : base()
            {
            }

            public override Effect<ExportActor.ExportActorMsg> Invoke(Unit unitVar)
            {
                return ActorEffect<ExportActor.ExportActorMsg>.Ignore;
            }

            /// <summary>
            /// One shared instance suffices, since the closure captures nothing.
            /// </summary>
            internal static readonly ExportActor.Private.IgnoreEffect Instance = new ExportActor.Private.IgnoreEffect();
        }
    }
}
