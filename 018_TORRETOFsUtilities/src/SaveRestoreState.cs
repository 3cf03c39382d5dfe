/*
 * Saves and restores application state as bytes on disk. It also provides a versioned binary
 * format that can upgrade old saved data. saveStateBytes can prefix the payload with an ASCII
 * checksum, copies any existing state file to a ".bak" sibling before overwriting it, and deletes
 * that copy once the write succeeds. readStateBytes tries the main file first and falls back to
 * the ".bak" copy, reporting failures as StateSaveRestoreError values inside an F# Result rather
 * than throwing. For the format, firstVersion and nextVersion build a chain in which each step's
 * tag byte is one more than the previous step's. makeSerializer writes with the newest tag, and
 * reads walk down the chain and apply each converter on the way back up. restoreState ties the two
 * together by reading checksummed bytes and mapping them through a StateRestorer built from a
 * serializer and a caller-supplied function.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using Microsoft.FSharp.Core;
using NLog;
using MBrace.FsPickler;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;

namespace TORRETO.FsUtilities
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class SaveRestoreState
    {
        /// <summary>
        /// Shared logger for this module: CopyToBackup logs at Debug, saveStateBytes at Error and
        /// readStateBytes at Info. Each access re-reads Support.StateSerialization.Log through this
        /// getter.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Logger logger { get { return Support.StateSerialization.Log; } }
        /// <summary>
        /// FsPickler binary serializer used both by the version readers (UnPickle) and by
        /// VersionedSerializer.Write (Pickle), so data written and read here goes through the same
        /// pickler.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static BinarySerializer pickler { get { return Support.StateSerialization.Serializer; } }
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static FSharpOption<bool> ChecksumDefault { get { return Support.StateSerialization.OptionalFlag; } }
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static FSharpOption<ITypeNameConverter> TypeNameConverter { get { return Support.StateSerialization.TypeNameConverter; } }
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static FSharpOption<IPicklerResolver> PicklerResolver { get { return Support.StateSerialization.PicklerResolver; } }
        /// <summary>
        /// One step in a chain of data formats. Version is the tag byte stored in front of the
        /// pickled payload, and Read decodes a complete tagged buffer, tag byte included.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IVersion<readType>
        {
            /// <summary>
            /// Tag written as the first byte of every buffer this step produces; 0 for the root and
            /// one more per nextVersion step.
            /// </summary>
            byte Version { get; }
            /// <summary>
            /// Expects the whole buffer with its leading tag byte; an empty array fails on the
            /// bytes[0] access with IndexOutOfRangeException.
            /// </summary>
            readType Read(byte[] bytes);
        }
        /// <summary>
        /// Pairs reading and writing for one value type, so that bytes produced by Write are
        /// accepted by Read of the same serializer.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ISerializer<readType>
        {
            readType Read(byte[] bytes);
            byte[] Write(readType obj);
        }
        /// <summary>
        /// Starts a version chain: the returned step has tag 0 and unpickles only buffers tagged 0,
        /// with no converter behind it.
        /// </summary>
        public static SaveRestoreState.IVersion<readType> firstVersion<readType>()
        {
            return new InitialVersion<readType>();
        }
        /// <summary>
        /// Adds a step on top of prevVersion whose tag is prevVersion's tag plus one. Buffers with
        /// a lower tag are read by prevVersion and then passed through converter. Example:
        /// firstVersion then two nextVersion calls give tags 0, 1, 2.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static SaveRestoreState.IVersion<cur> nextVersion<prev, cur>(FSharpFunc<prev, cur> converter, SaveRestoreState.IVersion<prev> prevVersion)
        {
            return new ChainedVersion<prev, cur>(converter, prevVersion);
        }
        /// <summary>
        /// Wraps the newest step of a chain. Write always stamps curVersion's tag, while Read
        /// accepts that tag or any lower one in the chain.
        /// </summary>
        public static SaveRestoreState.ISerializer<readType> makeSerializer<readType>(SaveRestoreState.IVersion<readType> curVersion)
        {
            return new VersionedSerializer<readType>(curVersion);
        }
        /// <summary>
        /// Raised by the version readers when a buffer's tag cannot be handled: a tag newer than
        /// the reader's, or any non-zero tag reaching the root step.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Exception)]
        public class VersionMismatchException : Exception, IStructuralEquatable
        {
            /// <summary>
            /// The tag pair that caused the failure; exposed as Data0 and used for equality and
            /// hashing.
            /// </summary>
            internal VersionMismatch mismatch;
            /// <summary>
            /// Used by InitialVersion.Read and ChainedVersion.Read with the tag found and the tag
            /// expected.
            /// </summary>
            public VersionMismatchException(VersionMismatch data0)
            {
                mismatch = data0;
            }
            /// <summary>
            /// Leaves mismatch null.
            /// </summary>
            public VersionMismatchException() { }
            /// <summary>
            /// Deserialization constructor; it restores only the base Exception state and does not
            /// set mismatch.
            /// </summary>
            protected VersionMismatchException(SerializationInfo info, StreamingContext context) :
              base(info, context)
            {
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public VersionMismatch Data0
            {
                get
                {
                    return this.mismatch;
                }
            }
            /// <summary>
            /// With num starting at 0 both shift terms are 0, so the hash is -1640531527 plus
            /// Data0's hash under comp. Two exceptions carrying equal VersionMismatch values
            /// therefore hash alike.
            /// </summary>
            public virtual int GetHashCode(IEqualityComparer comp)
            {
                VersionMismatchException versionMismatchException = this as VersionMismatchException;
                int result;
                if (versionMismatchException != null)
                {
                    int num = 0;
                    num = -1640531527 + (versionMismatchException.Data0.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    result = num;
                }
                else
                {
                    result = 0;
                }
                return result;
            }

            /// <summary>
            /// Delegates to the comparer-based overload with F#'s generic equality comparer,
            /// keeping the two hash paths consistent.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality on the carried VersionMismatch under comp; any object that is
            /// not a VersionMismatchException compares unequal.
            /// </summary>
            public virtual bool Equals(object obj, IEqualityComparer comp)
            {
                VersionMismatchException versionMismatchException = this as VersionMismatchException;
                bool result;
                if (versionMismatchException != null)
                {
                    VersionMismatchException versionMismatchException2 = obj as VersionMismatchException;
                    if (versionMismatchException2 != null)
                    {
                        VersionMismatch data = versionMismatchException.Data0;
                        VersionMismatch data2 = versionMismatchException2.Data0;
                        result = data.Equals(data2, comp);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }

            /// <summary>
            /// Equal when obj is also a VersionMismatchException whose Data0 equals this one by
            /// VersionMismatch.Equals; other exception types give false.
            /// </summary>
            public bool Equals(Exception obj)
            {
                VersionMismatchException versionMismatchException = this as VersionMismatchException;
                bool result;
                if (versionMismatchException != null)
                {
                    VersionMismatchException versionMismatchException2 = obj as VersionMismatchException;
                    if (versionMismatchException2 != null)
                    {
                        result = versionMismatchException.Data0.Equals(versionMismatchException2.Data0);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }

            /// <summary>
            /// Casts obj to Exception first; a non-Exception object becomes null, and the typed
            /// overload then returns false for it.
            /// </summary>
            public override bool Equals(object obj)
            {
                VersionMismatchException versionMismatchException = this as VersionMismatchException;
                bool result;
                if (versionMismatchException != null)
                {
                    Exception obj2 = obj as Exception;
                    result = versionMismatchException.Equals(obj2);
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
        /// <summary>
        /// Immutable record of a failed tag check. actualVersion is the first byte found in the
        /// buffer and expectedVersion is the tag of the step that rejected it.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class VersionMismatch : IEquatable<VersionMismatch>, IStructuralEquatable, IComparable<VersionMismatch>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing store for actualVersion; set only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal byte ActualVersionValue;
            /// <summary>
            /// Backing store for expectedVersion; set only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal byte ExpectedVersionValue;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public byte actualVersion
            {
                get
                {
                    return this.ActualVersionValue;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public byte expectedVersion
            {
                get
                {
                    return this.ExpectedVersionValue;
                }
            }
            /// <summary>
            /// Argument order is found tag, then reader's tag; InitialVersion.Read passes (b, 0)
            /// and ChainedVersion.Read passes (b, version).
            /// </summary>
            public VersionMismatch(byte actualVersion, byte expectedVersion)
            {
                this.ActualVersionValue = actualVersion;
                this.ExpectedVersionValue = expectedVersion;
            }
            /// <summary>
            /// Uses F# structured formatting ("%+A"), so the text lists both record fields by name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VersionMismatch, string>>(new PrintfFormat<FSharpFunc<VersionMismatch, string>, Unit, string, string, SaveRestoreState.VersionMismatch>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders lexicographically, actualVersion first and expectedVersion only on a tie.
            /// Example: (1,3) versus (2,0) gives -1 from the first field; (2,1) versus (2,3) gives
            /// -1 from the second. A null argument sorts below any instance.
            /// </summary>
            public int CompareTo(VersionMismatch obj)
            {
                int result;
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        byte b = this.ActualVersionValue;
                        byte b2 = obj.ActualVersionValue;
                        int num = (int)b < (int)b2 ? -1 : (((int)b > (int)b2) ? 1 : 0);
                        if (num < 0)
                        {
                            result = num;
                        }
                        else if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            genericComparer = LanguagePrimitives.GenericComparer;
                            byte b3 = this.ExpectedVersionValue;
                            byte b4 = obj.ExpectedVersionValue;
                            if ((int)b3 < (int)b4)
                            {
                                result = -1;
                            }
                            else
                            {
                                result = (((int)b3 <= (int)b4) ? 0 : 1);
                            }
                        }
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = ((obj == null) ? 0 : -1);
                }
                return result;
            }
            /// <summary>
            /// The cast throws InvalidCastException when obj is of another type; null passes
            /// through and compares as smaller.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((VersionMismatch)obj);
            }
            /// <summary>
            /// Same ordering as the typed CompareTo; comp is not consulted because both fields are
            /// bytes compared directly.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                VersionMismatch versionMismatch = (VersionMismatch)obj;
                int result;
                if (this != null)
                {
                    if ((VersionMismatch)obj != null)
                    {
                        byte b = this.ActualVersionValue;
                        byte b2 = versionMismatch.ActualVersionValue;
                        int num = (int)b < (int)b2 ? -1 : (((int)b > (int)b2) ? 1 : 0);
                        if (num < 0)
                        {
                            result = num;
                        }
                        else if (num > 0)
                        {
                            result = num;
                        }
                        else
                        {
                            b = this.ExpectedVersionValue;
                            b2 = versionMismatch.ExpectedVersionValue;
                            if ((int)b < (int)b2)
                            {
                                result = -1;
                            }
                            else
                            {
                                result = (((int)b <= (int)b2) ? 0 : 1);
                            }
                        }
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = (((VersionMismatch)obj == null) ? 0 : -1);
                }
                return result;
            }

            /// <summary>
            /// Mixes expectedVersion first and then actualVersion, each step computing -1640531527
            /// + field + (num &lt;&lt; 6) + (num &gt;&gt; 2). Swapping the two values therefore
            /// usually changes the hash, matching the field-order-sensitive Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int result;
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (this.ExpectedVersionValue + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (this.ActualVersionValue + ((num << 6) + (num >> 2)));
                    result = num;
                }
                else
                {
                    result = 0;
                }
                return result;
            }

            /// <summary>
            /// Routes through the comparer overload with F#'s generic equality comparer.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal only when obj is a VersionMismatch with the same two bytes; comp is not needed
            /// for byte fields.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                bool result;
                if (this != null)
                {
                    VersionMismatch versionMismatch = obj as VersionMismatch;
                    if (versionMismatch != null)
                    {
                        result = (this.ActualVersionValue == versionMismatch.ActualVersionValue && this.ExpectedVersionValue == versionMismatch.ExpectedVersionValue);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }
            /// <summary>
            /// Field-by-field byte comparison; a null argument is unequal to an instance.
            /// </summary>
            public bool Equals(VersionMismatch obj)
            {
                bool result;
                if (this != null)
                {
                    if (obj != null)
                    {
                        result = (this.ActualVersionValue == obj.ActualVersionValue && this.ExpectedVersionValue == obj.ExpectedVersionValue);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }
            /// <summary>
            /// Non-VersionMismatch objects, including null, give false before the typed comparison
            /// runs.
            /// </summary>
            public override bool Equals(object obj)
            {
                VersionMismatch versionMismatch = obj as VersionMismatch;
                bool result;
                if (versionMismatch != null)
                {
                    result = this.Equals(versionMismatch);
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Root step of every version chain. Its tag is fixed at 0, and it has no converter, so it
        /// can only unpickle data written at that tag.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class InitialVersion<readType> : SaveRestoreState.IVersion<readType>
        {
            byte SaveRestoreState.IVersion<readType>.Version
            {
                get
                {
                    return 0;
                }
            }
            /// <summary>
            /// Example: [0, p...] unpickles p as readType, while [3, ...] throws
            /// VersionMismatchException with (3, 0). This is the bottom of the recursion started by
            /// ChainedVersion.Read.
            /// </summary>
            readType SaveRestoreState.IVersion<readType>.Read(byte[] bytes)
            {
                InitialVersion<readType> self = this;
                byte b = bytes[0];
                if (b == ((SaveRestoreState.IVersion<readType>)self).Version)
                {
                    // Drops the tag byte so the pickler sees only the payload that
                    // VersionedSerializer.Write appended after it.
                    byte[] bytes2 = ArrayModule.Skip<byte>(1, bytes);
                    // The three trailing optional pickler arguments are passed as null.
                    return SaveRestoreState.pickler.UnPickle<readType>(bytes2, null, null, null);
                }
                else
                {
                    throw new VersionMismatchException(new VersionMismatch(b, 0));
                }
            }
        }
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class ChainedVersion<prev, cur> : SaveRestoreState.IVersion<cur>
        {
            /// <summary>
            /// Upgrades a value decoded by prevVersion into the cur type; it runs once per step as
            /// an older buffer is read upward through the chain.
            /// </summary>
            public FSharpFunc<prev, cur> converter;
            /// <summary>
            /// The step just below this one; its tag plus one is this step's tag, and it receives
            /// buffers whose tag is lower than this step's.
            /// </summary>
            public SaveRestoreState.IVersion<prev> prevVersion;
            /// <summary>
            /// Computed on every access by recursing down to the root, so a step n levels above the
            /// root walks n steps. The byte cast wraps: a predecessor tagged 255 gives 0.
            /// </summary>
            byte SaveRestoreState.IVersion<cur>.Version
            {
                get
                {
                    ChainedVersion<prev, cur> self = this;
                    byte b = self.prevVersion.Version;
                    return (byte)((int)b + 1);
                }
            }
            /// <summary>
            /// Picks one of three paths by comparing the leading byte b with this step's tag. Equal
            /// means unpickle directly, lower means delegate and convert, higher means throw.
            /// </summary>
            cur SaveRestoreState.IVersion<cur>.Read(byte[] bytes)
            {
                ChainedVersion<prev, cur> self = this;
                byte b = bytes[0];
                // Read once here because each Version access recurses down the whole chain.
                byte version = ((SaveRestoreState.IVersion<cur>)self).Version;
                if (b == version)
                {
                    byte[] bytes2 = ArrayModule.Skip<byte>(1, bytes);
                    return SaveRestoreState.pickler.UnPickle<cur>(bytes2, null, null, null);
                }
                else if ((int)b < (int)version)
                {
                    // Hands over the full buffer, tag still attached, so the lower step can repeat
                    // its own tag check. Example with tags 0, 1, 2 and a buffer tagged 0: step 2
                    // delegates to step 1, which delegates to the root; the root unpickles, then
                    // step 1's converter and step 2's converter run in that order.
                    return self.converter.Invoke(self.prevVersion.Read(bytes));
                }
                else
                {
                    // A tag above this step's means data from a newer format than this chain knows
                    // about; expected is this step's own tag.
                    throw new VersionMismatchException(new VersionMismatch(b, version));
                }
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class VersionedSerializer<readType> : SaveRestoreState.ISerializer<readType>
        {
            /// <summary>
            /// The newest step of the chain; its tag is the one stamped on every buffer produced by
            /// Write.
            /// </summary>
            public SaveRestoreState.IVersion<readType> curVersion;
            /// <summary>
            /// Accepts buffers tagged with curVersion's tag or any lower tag in the chain,
            /// upgrading older ones through the converters.
            /// </summary>
            readType SaveRestoreState.ISerializer<readType>.Read(byte[] bytes)
            {
                return this.curVersion.Read(bytes);
            }
            /// <summary>
            /// Output is one tag byte followed by the pickled object. Example: curVersion tag 2 and
            /// a 10-byte pickle give 11 bytes starting with 2. Only the newest format is ever
            /// written.
            /// </summary>
            byte[] SaveRestoreState.ISerializer<readType>.Write(readType obj)
            {
                return ArrayModule.Append<byte>(new byte[]
                {
                    this.curVersion.Version
                }, SaveRestoreState.pickler.Pickle<readType>(obj, null, null, null));
            }
        }

        [Serializable]
        internal sealed class ByteHexAppender : OptimizedClosures.FSharpFunc<StringBuilder, byte, StringBuilder>
        {
            [DebuggerNonUserCode]
            internal ByteHexAppender() { }
            public override StringBuilder Invoke(StringBuilder sb, byte b)
            {
                return sb.Append(b.ToString("x2"));
            }
            internal static readonly ByteHexAppender Instance = new ByteHexAppender();
        }
        /// <summary>
        /// Helpers used inside this module.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Private
        {
            /// <summary>
            /// Example: "state.bin" becomes "state.bin.bak". readStateBytes builds the same name
            /// inline with stateFileName + ".bak", so the two must stay in step or the read
            /// fallback will look in the wrong place.
            /// </summary>
            internal static string makeBackupFilename(string name)
            {
                return name + ".bak";
            }
        }

        /// <summary>
        /// Discriminated union of save and restore failures. Tag 0 is ChecksumDoesntMatchData
        /// (byte[] payload), 1 is StateFileDoesntExist (string), 2 is FileCopyAndWriteOut (string)
        /// and 3 is YamlReadFailure (no payload).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class StateSaveRestoreError : IEquatable<StateSaveRestoreError>, IStructuralEquatable, IComparable<StateSaveRestoreError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number fixed at construction by each case subclass or the singleton; equality,
            /// ordering and hashing all check it first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Single shared instance for the payload-free case, built with tag 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly StateSaveRestoreError _unique_YamlReadFailure = new StateSaveRestoreError(3);
            /// <summary>
            /// Called with the case number by the nested case classes and by the YamlReadFailure
            /// singleton.
            /// </summary>
            [DebuggerNonUserCode]
            internal StateSaveRestoreError(int _tag)
            {
                this._tag = _tag;
            }
            /// <summary>
            /// readStateBytes creates this with the byte array that getBytes returned as its error
            /// value.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static StateSaveRestoreError NewChecksumDoesntMatchData(byte[] item)
            {
                return new StateSaveRestoreError.ChecksumDoesntMatchData(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsChecksumDoesntMatchData
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 0;
                }
            }
            /// <summary>
            /// readStateBytes creates this with the main state path when neither that file nor its
            /// ".bak" copy exists.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static StateSaveRestoreError NewStateFileDoesntExist(string item)
            {
                return new StateSaveRestoreError.StateFileDoesntExist(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStateFileDoesntExist
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 1;
                }
            }
            /// <summary>
            /// saveStateBytes creates this with the ToString text of the exception caught during
            /// backup, write or delete.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static StateSaveRestoreError NewFileCopyAndWriteOut(string item)
            {
                return new StateSaveRestoreError.FileCopyAndWriteOut(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFileCopyAndWriteOut
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 2;
                }
            }
            /// <summary>
            /// Returns the same cached instance on every call instead of allocating.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static StateSaveRestoreError YamlReadFailure
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return SaveRestoreState.StateSaveRestoreError._unique_YamlReadFailure;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsYamlReadFailure
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 3;
                }
            }
            /// <summary>
            /// Case number 0 to 3; the IsXxx properties compare against it.
            /// </summary>
            [DebuggerNonUserCode]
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
            /// Text shown by the DebuggerDisplay attribute, using F# structured formatting with the
            /// "%+0.8A" format.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SaveRestoreState.StateSaveRestoreError, string>>(new PrintfFormat<FSharpFunc<SaveRestoreState.StateSaveRestoreError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// F# structured "%+A" formatting, which names the case and prints its payload.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SaveRestoreState.StateSaveRestoreError, string>>(new PrintfFormat<FSharpFunc<SaveRestoreState.StateSaveRestoreError, string>, Unit, string, string, SaveRestoreState.StateSaveRestoreError>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Different cases order by tag difference; the same case orders by payload. Byte
            /// arrays use F#'s generic comparer and strings use ordinal comparison. Null sorts
            /// below any instance.
            /// </summary>
            public int CompareTo(StateSaveRestoreError obj)
            {
                int result;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this._tag;
                        int tag = obj._tag;
                        if (num == tag)
                        {
                            switch (this.Tag)
                            {
                                case 0:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)this;
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData2 = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)obj;
                                        // F# generic comparison on byte[] compares the arrays
                                        // structurally rather than by reference.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(LanguagePrimitives.GenericComparer, checksumDoesntMatchData.item, checksumDoesntMatchData2.item);
                                    }
                                case 1:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)this;
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist2 = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)obj;
                                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                        // Ordinal comparison orders by character code, so results
                                        // do not depend on culture.
                                        return string.CompareOrdinal(stateFileDoesntExist.item, stateFileDoesntExist2.item);
                                    }
                                case 2:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)this;
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut2 = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)obj;
                                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                        return string.CompareOrdinal(fileCopyAndWriteOut.item, fileCopyAndWriteOut2.item);
                                    }
                                // YamlReadFailure has no payload, so two of them always compare
                                // equal.
                                case 3:
                                    return 0;
                                default:
                                    return 0;
                            }
                        }
                        else
                        {
                            // Returns the raw difference rather than -1 or 1. Example:
                            // ChecksumDoesntMatchData (0) against FileCopyAndWriteOut (2) gives
                            // -2; callers should test only the sign.
                            result = num - tag;
                        }
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = ((obj == null) ? 0 : -1);
                }
                return result;
            }
            public int CompareTo(object obj)
            {
                return this.CompareTo((StateSaveRestoreError)obj);
            }
            /// <summary>
            /// Same ordering as the typed CompareTo, except that comp is used for the byte-array
            /// payload of case 0.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                SaveRestoreState.StateSaveRestoreError stateSaveRestoreError = (StateSaveRestoreError)obj;
                int result;
                if (this != null)
                {
                    if ((StateSaveRestoreError)obj != null)
                    {
                        int num = this._tag;
                        int tag = stateSaveRestoreError._tag;
                        if (num == tag)
                        {
                            switch (this.Tag)
                            {
                                case 0:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)this;
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData2 = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)stateSaveRestoreError;
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, checksumDoesntMatchData.item, checksumDoesntMatchData2.item);
                                    }
                                case 1:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)this;
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist2 = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)stateSaveRestoreError;
                                        return string.CompareOrdinal(stateFileDoesntExist.item, stateFileDoesntExist2.item);
                                    }
                                case 2:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)this;
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut2 = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)stateSaveRestoreError;
                                        return string.CompareOrdinal(fileCopyAndWriteOut.item, fileCopyAndWriteOut2.item);
                                    }
                                case 3:
                                    return 0;
                                default:
                                    return 0;
                            }
                        }
                        else
                        {
                            result = num - tag;
                        }
                    }
                    else
                    {
                        result = 1;
                    }
                }
                else
                {
                    result = (((StateSaveRestoreError)obj == null) ? 0 : -1);
                }
                return result;
            }
            /// <summary>
            /// Seeds num with the case tag before mixing in the payload hash, so equal payloads in
            /// different cases usually hash differently. A null string payload contributes 0. Case
            /// 3 reaches the default branch and returns its tag, 3.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    switch (this.Tag)
                    {
                        case 0:
                            {
                                SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)this;
                                num = 0;
                                // Hashes the checksum bytes through comp, so arrays equal element
                                // by element hash alike.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, checksumDoesntMatchData.item) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 1:
                            {
                                SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)this;
                                num = 1;
                                string item = stateFileDoesntExist.item;
                                int itemHash = item != null ? item.GetHashCode() : 0;
                                num = -1640531527 + (itemHash + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 2:
                            {
                                SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)this;
                                num = 2;
                                string item = fileCopyAndWriteOut.item;
                                int itemHash = item != null ? item.GetHashCode() : 0;
                                num = -1640531527 + (itemHash + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        default:
                            return this._tag;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, consistent with the structural Equals
            /// overloads.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal only for the same case with equal payloads. Byte arrays are compared through
            /// comp, strings with string.Equals, which treats two nulls as equal. Payload-free
            /// YamlReadFailure values are always equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                bool result;
                if (this != null)
                {
                    StateSaveRestoreError stateSaveRestoreError = obj as StateSaveRestoreError;
                    if (stateSaveRestoreError != null)
                    {
                        int num = this._tag;
                        int tag = stateSaveRestoreError._tag;
                        if (num == tag)
                        {
                            switch (this.Tag)
                            {
                                case 0:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)this;
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData2 = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)stateSaveRestoreError;
                                        result = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, checksumDoesntMatchData.item, checksumDoesntMatchData2.item);
                                        break;
                                    }
                                case 1:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)this;
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist2 = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)stateSaveRestoreError;
                                        result = string.Equals(stateFileDoesntExist.item, stateFileDoesntExist2.item);
                                        break;
                                    }
                                case 2:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)this;
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut2 = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)stateSaveRestoreError;
                                        result = string.Equals(fileCopyAndWriteOut.item, fileCopyAndWriteOut2.item);
                                        break;
                                    }
                                case 3:
                                    result = true;
                                    break;
                                default:
                                    result = true;
                                    break;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }

            /// <summary>
            /// Same rules as the comparer overload. The byte-array case uses F# ER equality, which
            /// compares arrays element by element.
            /// </summary>
            public bool Equals(StateSaveRestoreError obj)
            {
                bool result;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this._tag;
                        int tag = obj._tag;
                        if (num == tag)
                        {
                            switch (this.Tag)
                            {
                                case 0:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)this;
                                        SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData checksumDoesntMatchData2 = (SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData)obj;
                                        result = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<byte[]>(checksumDoesntMatchData.item, checksumDoesntMatchData2.item);
                                        break;
                                    }
                                case 1:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)this;
                                        SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist stateFileDoesntExist2 = (SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist)obj;
                                        result = string.Equals(stateFileDoesntExist.item, stateFileDoesntExist2.item);
                                        break;
                                    }
                                case 2:
                                    {
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)this;
                                        SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut fileCopyAndWriteOut2 = (SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut)obj;
                                        result = string.Equals(fileCopyAndWriteOut.item, fileCopyAndWriteOut2.item);
                                        break;
                                    }
                                case 3:
                                    result = true;
                                    break;
                                default:
                                    result = true;
                                    break;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = (obj == null);
                }
                return result;
            }

            /// <summary>
            /// Sealed so the case subclasses share this equality; non-StateSaveRestoreError objects
            /// give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                StateSaveRestoreError stateSaveRestoreError = obj as StateSaveRestoreError;
                bool result;
                if (stateSaveRestoreError != null)
                {
                    result = this.Equals(stateSaveRestoreError);
                }
                else
                {
                    result = false;
                }
                return result;
            }
            /// <summary>
            /// Case 0; item carries the bytes that failed to read back.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(ChecksumDoesntMatchDataProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ChecksumDoesntMatchData : StateSaveRestoreError
            {
                /// <summary>
                /// Read-only payload; the array reference is stored and returned by Item as is.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly byte[] item;
                [DebuggerNonUserCode]
                internal ChecksumDoesntMatchData(byte[] item) : base(0)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public byte[] Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }
            /// <summary>
            /// Case 1; item is the state file path that was requested.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(StateFileDoesntExistProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class StateFileDoesntExist : StateSaveRestoreError
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DebuggerNonUserCode]
                internal StateFileDoesntExist(string item) : base(1)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }
            /// <summary>
            /// Case 2; item is the text of the exception raised while backing up or writing state.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(FileCopyAndWriteOutProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class FileCopyAndWriteOut : StateSaveRestoreError
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DebuggerNonUserCode]
                internal FileCopyAndWriteOut(string item) : base(2)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }
            /// <summary>
            /// Debugger view for case 0 that shows only the Item payload.
            /// </summary>
            [SpecialName]
            internal class ChecksumDoesntMatchDataProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData _obj;
                [DebuggerNonUserCode]
                public ChecksumDoesntMatchDataProxy(SaveRestoreState.StateSaveRestoreError.ChecksumDoesntMatchData obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public byte[] Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
            /// <summary>
            /// Debugger view for case 1 that shows only the Item payload.
            /// </summary>
            [SpecialName]
            internal class StateFileDoesntExistProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist _obj;
                [DebuggerNonUserCode]
                public StateFileDoesntExistProxy(SaveRestoreState.StateSaveRestoreError.StateFileDoesntExist obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
            /// <summary>
            /// Debugger view for case 2 that shows only the Item payload.
            /// </summary>
            [SpecialName]
            internal class FileCopyAndWriteOutProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut _obj;
                [DebuggerNonUserCode]
                public FileCopyAndWriteOutProxy(SaveRestoreState.StateSaveRestoreError.FileCopyAndWriteOut obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }
        [Serializable]
        internal sealed partial class StateRestorer<state, result> : FSharpFunc<byte[], result>
        {
            /// <summary>
            /// Serializer for the state type; restoreState passes in the caller's serializer here.
            /// </summary>
            public ISerializer<state> serializer;
            /// <summary>
            /// Caller function that turns decoded state into the final result value.
            /// </summary>
            public FSharpFunc<state, result> restoreStateFunc;
            /// <summary>
            /// Built once per restoreState call and passed to ResultModule.Map as the mapping
            /// applied to successfully read bytes.
            /// </summary>
            [DebuggerNonUserCode]
            internal StateRestorer(ISerializer<state> serializer, FSharpFunc<state, result> restoreStateFunc)
            {
                this.serializer = serializer;
                this.restoreStateFunc = restoreStateFunc;
            }
        }
        /// <summary>
        /// Best-effort copy of the current state file to its backup name. Any failure is logged at
        /// Debug level and swallowed, so saveStateBytes continues to the write even when no backup
        /// was made.
        /// </summary>
        internal static void CopyToBackup(string stateFile, string backupStateFile)
        {
            Unit unit;
            try
            {
                // overwrite is true, so a ".bak" left behind by an earlier failed save is replaced
                // by the current file's contents.
                File.Copy(stateFile, backupStateFile, true);
                unit = null;
            }
            catch (Exception ex)
            {
                // Unwraps a RuntimeWrappedException, which the runtime uses for thrown values that
                // are not Exception objects, so the log shows the thrown value itself.
                Exception b = ((ex is RuntimeWrappedException) ? ((Exception)((RuntimeWrappedException)ex).WrappedException) : ex);
                logger.Debug(PrintfModule.PrintFormatToStringThen<FSharpFunc<Exception, string>>(new PrintfFormat<FSharpFunc<Exception, string>, Unit, string, string, Exception>("Error copying stateFile to backupFile = %A")).Invoke(b));
                unit = null;
            }
        }

        /// <summary>
        /// Writes bytes to stateFile and returns Ok or Error(FileCopyAndWriteOut) instead of
        /// throwing. A checksum is computed on the unprefixed bytes, so VerifyChecksum must
        /// recompute it over the same region.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static FSharpResult<Unit, StateSaveRestoreError> saveStateBytes(bool doChecksum, string stateFile, byte[] bytes)
        {
            FSharpResult<Unit, StateSaveRestoreError> result;
            byte[] bytes2;
            // Checksum mode writes the ASCII bytes of md5(bytes) first, then the payload. Without
            // it the payload is written unchanged.
            if (doChecksum)
            {
                byte[] checksumBytes = System.Text.Encoding.ASCII.GetBytes(md5(bytes));
                // Example: if md5 returns a 32-character string and bytes has 100 entries, 132
                // bytes are written. The 32-byte split in VerifyChecksum relies on that prefix
                // length.
                bytes2 = Enumerable.ToArray<byte>(Enumerable.Concat<byte>(Enumerable.Concat<byte>(Enumerable.Empty<byte>(), checksumBytes), bytes));
            }
            else
            {
                bytes2 = bytes;
            }
            try
            {
                // Only an existing file needs a backup; the order is copy, overwrite, then delete
                // the copy.
                if (File.Exists(stateFile))
                {
                    string text = SaveRestoreState.Private.makeBackupFilename(stateFile);
                    SaveRestoreState.CopyToBackup(stateFile, text);
                    // If this write throws, the ".bak" copy remains on disk and readStateBytes can
                    // fall back to it.
                    File.WriteAllBytes(stateFile, bytes2);
                    // Reached only after a successful write. A failure here still lands in the
                    // catch and returns Error, even though the new data is already in stateFile.
                    File.Delete(text);
                }
                else
                {
                    // No earlier file means there is nothing to back up, so a failed first write
                    // leaves no fallback.
                    File.WriteAllBytes(stateFile, bytes2);
                }
                // null is F#'s unit value here, so Ok carries no data.
                result = FSharpResult<Unit, StateSaveRestoreError>.NewOk(null);
            }
            catch (Exception ex)
            {
                // Unwraps non-Exception throwables, as in CopyToBackup, before logging.
                Exception ex2 = ((ex is RuntimeWrappedException) ? ((Exception)((RuntimeWrappedException)ex).WrappedException) : ex);
                SaveRestoreState.logger.Error(ex2);
                // The error carries the exception's ToString text, including type, message and
                // stack trace, rather than the exception object.
                result = FSharpResult<Unit, StateSaveRestoreError>.NewError(StateSaveRestoreError.NewFileCopyAndWriteOut(((object)ex2).ToString()));
            }
            return result;
        }

        /// <summary>
        /// Splits a checksummed buffer into a 32-byte stored checksum and the data after it, then
        /// recomputes the checksum over the data. Ok returns just the data; Error returns the whole
        /// input. unitVar is not read.
        /// </summary>
        internal static FSharpResult<byte[], byte[]> VerifyChecksum(byte[] bytesReadIn, Unit unitVar)
        {
            // Example: a 132-byte input yields a 32-byte prefix and 100 data bytes. A 10-byte
            // input yields a 10-byte prefix and empty data.
            int checksumLength = bytesReadIn.Length < 32 ? bytesReadIn.Length : 32;
            byte[] storedChecksum = new byte[checksumLength];
            for (int i = 0; i < checksumLength; i++)
            {
                storedChecksum[i] = bytesReadIn[i];
            }
            // Zero when the input is 32 bytes or shorter, so md5 is then computed over an empty
            // array.
            int dataLength = bytesReadIn.Length > 32 ? bytesReadIn.Length - 32 : 0;
            byte[] data = new byte[dataLength];
            for (int i = 0; i < dataLength; i++)
            {
                data[i] = bytesReadIn[32 + i];
            }
            // Uses the same md5-to-ASCII conversion as saveStateBytes so the two byte sequences
            // are comparable.
            byte[] computedChecksum = System.Text.Encoding.ASCII.GetBytes(md5(data));
            // F# generic equality on byte[] compares length and contents, so a truncated prefix or
            // any changed data byte gives false.
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<byte[]>(computedChecksum, storedChecksum))
            {
                return FSharpResult<byte[], byte[]>.NewOk(data);
            }
            // Returns the entire input, prefix included, so the caller can report exactly what was
            // read.
            return FSharpResult<byte[], byte[]>.NewError(bytesReadIn);
        }

        /// <summary>
        /// Returns the state bytes from stateFileName or, failing that, from its ".bak" copy.
        /// Results: Ok with bytes, Error ChecksumDoesntMatchData when a file exists but getBytes
        /// fails, or Error StateFileDoesntExist when neither file exists. hasChecksum is passed to
        /// every getBytes call unchanged.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError> readStateBytes(bool hasChecksum, string stateFileName)
        {
            // Must produce the same name as Private.makeBackupFilename, which saveStateBytes uses
            // to create the backup.
            string text = stateFileName + ".bak";
            FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError> result;
            if (File.Exists(stateFileName))
            {
                // getBytes reports its failure as Error carrying a byte array, which becomes the
                // ChecksumDoesntMatchData payload below.
                FSharpResult<byte[], byte[]> fSharpResult = getBytes(hasChecksum, stateFileName);
                if (fSharpResult.IsError)
                {
                    byte[] errorValue = fSharpResult.ErrorValue;
                    // A bad main file is logged at Info and the backup is tried; this covers a
                    // save that failed after CopyToBackup succeeded.
                    SaveRestoreState.logger.Info<string, string>("Not able to restore from state file {0}, using backup {1}", stateFileName, text);
                    if (File.Exists(text))
                    {
                        FSharpResult<byte[], byte[]> fSharpResult2 = getBytes(hasChecksum, text);
                        if (fSharpResult2.IsError)
                        {
                            byte[] errorValue2 = fSharpResult2.ErrorValue;
                            // When both files fail, the backup's error bytes are reported and the
                            // main file's are dropped.
                            result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewError(SaveRestoreState.StateSaveRestoreError.NewChecksumDoesntMatchData(errorValue2));
                        }
                        else
                        {
                            result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewOk(fSharpResult2.ResultValue);
                        }
                    }
                    else
                    {
                        // With no backup to try, the main file's own error bytes are reported.
                        result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewError(SaveRestoreState.StateSaveRestoreError.NewChecksumDoesntMatchData(errorValue));
                    }
                }
                else
                {
                    result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewOk(fSharpResult.ResultValue);
                }
            }
            else
            {
                // Logged even when no backup exists; the next check decides whether the fallback
                // can run.
                SaveRestoreState.logger.Info<string, string>("State file {0} doesnt exist, using backup {1}", stateFileName, text);
                if (File.Exists(text))
                {
                    FSharpResult<byte[], byte[]> fSharpResult3 = getBytes(hasChecksum, text);
                    if (fSharpResult3.IsError)
                    {
                        byte[] errorValue3 = fSharpResult3.ErrorValue;
                        result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewError(SaveRestoreState.StateSaveRestoreError.NewChecksumDoesntMatchData(errorValue3));
                    }
                    else
                    {
                        result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewOk(fSharpResult3.ResultValue);
                    }
                }
                else
                {
                    // Reports the main path, not the backup path, when neither file exists.
                    result = FSharpResult<byte[], SaveRestoreState.StateSaveRestoreError>.NewError(SaveRestoreState.StateSaveRestoreError.NewStateFileDoesntExist(stateFileName));
                }
            }
            return result;
        }

        /// <summary>
        /// Reads stateFileName with hasChecksum fixed to true, so it expects data saved with
        /// saveStateBytes(true, ...). An Error from readStateBytes passes through unchanged; Ok
        /// bytes are mapped through a StateRestorer holding serializer and restoreStateFunc.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static FSharpResult<result, StateSaveRestoreError> restoreState<state, result>(string stateFileName, ISerializer<state> serializer, FSharpFunc<state, result> restoreStateFunc)
        {
            // Result.Map runs the StateRestorer only on Ok, so neither serializer nor
            // restoreStateFunc is called when reading fails.
            return ResultModule.Map<byte[], result, StateSaveRestoreError>(new StateRestorer<state, result>(serializer, restoreStateFunc), SaveRestoreState.readStateBytes(true, stateFileName));
        }
    }
}
