/*
 * Defines the value types that the gateway's Shared module exposes: a tag-only CuvetteVolume
 * union, an AttenuationDefaults record of four integer limits, and a HardwareInfo record of
 * sixteen instrument fields. Each type implements both typed and non-generic equality and
 * comparison, so instances can be sorted, hashed and used as keys. HardwareInfo nests an
 * AttenuationDefaults and calls into its comparer overload during ordering. AttenuationDefaults
 * hands its non-null ordering to Shared.blj and Shared.blk. Text output for all three goes through
 * F# %A structured formatting.
 */
namespace TORRETO.FablePoc.WebGateway;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

public static partial class Shared
{
    public sealed partial class CuvetteVolume : IEquatable<Shared.CuvetteVolume>, IComparable<Shared.CuvetteVolume>, IStructuralEquatable, IComparable, IStructuralComparable
    {
        /// <summary>
        /// True only for the case whose tag is 2. Since equality and ordering look only at the tag,
        /// two unknown volumes are always equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsUnknown
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// The one value that Equals, CompareTo and GetHashCode read for this type. Two instances
        /// with the same tag are interchangeable for equality, ordering and hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Produces the debugger display string using F# structured %A printing with a different
        /// format string from ToString.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CuvetteVolume, string>>(new PrintfFormat<FSharpFunc<CuvetteVolume, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Renders the case through F# %A formatting, so the text follows the case name rather than
        /// a hand-written format.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CuvetteVolume, string>>(new PrintfFormat<FSharpFunc<CuvetteVolume, string>, Unit, string, string, CuvetteVolume>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null and objects of any other type fail the 'as' cast and return false before the typed
        /// overload runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CuvetteVolume other = obj as CuvetteVolume;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Equality reduces to tag equality, so the cases carry no payload that could make same-tag
        /// values differ.
        /// </summary>
        public bool Equals(CuvetteVolume obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    return thisTag == otherTag;
                }
                return false;
            }
            else
            {
                // Reached only when this is null, and then true exactly when obj is also null.
                return !(null != obj);
            }
        }

        /// <summary>
        /// Orders by tag. A non-null value sorts after null, and two nulls compare as 0.
        /// </summary>
        public int CompareTo(CuvetteVolume obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    else
                    {
                        // The sign of the tag difference gives the order. For example, tags 2 and
                        // 0 give 2, so the unknown case sorts after tag 0.
                        return thisTag - otherTag;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for any non-CuvetteVolume argument. A null argument
        /// casts to null and gets 1 from the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((CuvetteVolume)obj);
        }

        /// <summary>
        /// Casts before the null test, so a foreign type throws here too. The result matches the
        /// typed overload's tag ordering.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CuvetteVolume v = (CuvetteVolume)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    int thisTag = this._tag;
                    int otherTag = v._tag;
                    if (thisTag == otherTag)
                    {
                        return 0;
                    }
                    // The same tag subtraction as the typed CompareTo, so both overloads agree on
                    // every pair.
                    return thisTag - otherTag;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }

        /// <summary>
        /// The hash is the tag itself, which keeps equal values on equal hashes. For example, the
        /// unknown case always hashes to 2.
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
        /// Routes through the structural overload, so both hash paths give the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality with the same tag-only rule as Equals(CuvetteVolume). A
        /// non-CuvetteVolume argument yields false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                CuvetteVolume v = obj as CuvetteVolume;
                if (v != null)
                {
                    int thisTag = this._tag;
                    int otherTag = v._tag;
                    return thisTag == otherTag;
                }
                return false;
            }
            else
            {
                return !(null != obj);
            }
        }
    }

    /// <summary>
    /// Immutable-by-interface record of two lower and two upper limits. Equality compares all four
    /// fields, hashing mixes all four, and ordering of non-null pairs is computed by Shared.blj or
    /// Shared.blk.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AttenuationDefaults : IEquatable<Shared.AttenuationDefaults>, IComparable<Shared.AttenuationDefaults>, IStructuralEquatable, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Each of the four backing fields is assigned in the constructor in this file and read
        /// through a property with the same name minus the underscore. The CompilationMapping index
        /// fixes the field order 0 to 3.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _lowerTarget;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int lowerTarget
        {
            get
            {
                return this._lowerTarget;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _lowerThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int lowerThreshold
        {
            get
            {
                return this._lowerThreshold;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _upperTarget;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int upperTarget
        {
            get
            {
                return this._upperTarget;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _upperThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int upperThreshold
        {
            get
            {
                return this._upperThreshold;
            }
        }

        /// <summary>
        /// Stores the four values as given, with no check on range or on lower versus upper order.
        /// </summary>
        public AttenuationDefaults(int lowerTarget, int lowerThreshold, int upperTarget, int upperThreshold)
        {
            this._lowerTarget = lowerTarget;
            this._lowerThreshold = lowerThreshold;
            this._upperTarget = upperTarget;
            this._upperThreshold = upperThreshold;
        }

        /// <summary>
        /// Record text via F# %A, which lists each field by name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AttenuationDefaults, string>>(new PrintfFormat<FSharpFunc<AttenuationDefaults, string>, Unit, string, string, AttenuationDefaults>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Non-AttenuationDefaults arguments, including null, return false without reaching the
        /// field checks.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AttenuationDefaults other = obj as AttenuationDefaults;
            if (other != null)
            {
                return this.Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Compares fields in declaration order and stops at the first mismatch. For example,
        /// (1,2,3,4) against (1,2,9,4) fails at upperTarget and never reads upperThreshold.
        /// </summary>
        public bool Equals(AttenuationDefaults obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (this._lowerTarget == obj._lowerTarget)
                    {
                        if (this._lowerThreshold == obj._lowerThreshold)
                        {
                            if (this._upperTarget == obj._upperTarget)
                            {
                                return this._upperThreshold == obj._upperThreshold;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            else
            {
                // Only reachable for a null receiver. It is true when obj is null too.
                return !(null != obj);
            }
        }

        /// <summary>
        /// A null argument sorts before this instance (result 1). For two non-null values, the
        /// result comes straight from Shared.blj, given a null comparer.
        /// </summary>
        public int CompareTo(AttenuationDefaults obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return Shared.blj(this, obj, null);
                }
                return 1;
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is not an AttenuationDefaults. A null obj
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((AttenuationDefaults)obj);
        }

        /// <summary>
        /// The overload HardwareInfo uses for its nested attenuationDefaults field. Non-null pairs
        /// go to Shared.blk, and comp is not forwarded.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            AttenuationDefaults y = (AttenuationDefaults)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    return Shared.blk(this, y, null);
                }
                return 1;
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }

        /// <summary>
        /// Folds all four fields into one int so values that are Equal always share a hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                // Fields are mixed last to first, each step adding the constant, the field and
                // shifted copies of the running hash. Starting from 0 with upperThreshold 5, the
                // first step leaves -1640531527 + 5 = -1640531522. Later shifts wrap around in an
                // unchecked context.
                hash = -1640531527 + (this._upperThreshold + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this._upperTarget + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this._lowerThreshold + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this._lowerTarget + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload so both hash entry points agree.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The same four-field, first-mismatch-stops rule as the typed Equals, reached through
        /// IStructuralEquatable.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                AttenuationDefaults v = obj as AttenuationDefaults;
                if (v != null)
                {
                    if (this._lowerTarget == v._lowerTarget)
                    {
                        if (this._lowerThreshold == v._lowerThreshold)
                        {
                            if (this._upperTarget == v._upperTarget)
                            {
                                return this._upperThreshold == v._upperThreshold;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            else
            {
                return !(null != obj);
            }
        }
    }

    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class HardwareInfo : IEquatable<Shared.HardwareInfo>, IComparable<Shared.HardwareInfo>, IStructuralEquatable, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field for loaded. Every HardwareInfo property reads one internal field, and the
        /// CompilationMapping indices 0 to 15 give the same order that both CompareTo overloads
        /// walk.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool btu;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool loaded
        {
            get
            {
                return this.btu;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string btv;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string benchSerialNumber
        {
            get
            {
                return this.btv;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double btw;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double collectionInterval
        {
            get
            {
                return this.btw;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string btx;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string computerName
        {
            get
            {
                return this.btx;
            }
        }

        /// <summary>
        /// The constructor stores the caller's array reference in this field, and delayTimes hands
        /// back that same reference. Element changes through either side are visible in the record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double[] bty;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double[] delayTimes
        {
            get
            {
                return this.bty;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string btz;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string firmwareVersion
        {
            get
            {
                return this.btz;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InstrumentType bua;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public InstrumentType instrumentType
        {
            get
            {
                return this.bua;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string bub;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string productionModelNumber
        {
            get
            {
                return this.bub;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string buc;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string serialNumber
        {
            get
            {
                return this.buc;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double bud;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double wavelength
        {
            get
            {
                return this.bud;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WavelengthClass bue;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public WavelengthClass wavelengthClass
        {
            get
            {
                return this.bue;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool buf;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public bool hasFan
        {
            get
            {
                return this.buf;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool bug;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public bool fanControlEnabled
        {
            get
            {
                return this.bug;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool buh;

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public bool fanControlViewEnabled
        {
            get
            {
                return this.buh;
            }
        }

        /// <summary>
        /// The nested limits record. The comparison methods call CompareTo on this field directly,
        /// so they expect it to be non-null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AttenuationDefaults bui;

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public AttenuationDefaults attenuationDefaults
        {
            get
            {
                return this.bui;
            }
        }

        /// <summary>
        /// Maps each Daemon to an array of agu&lt;string, string&gt; pairs. It is compared last, by
        /// F# generic comparison.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<Daemon, agu<string, string>[]> buj;

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public FSharpMap<Daemon, agu<string, string>[]> commands
        {
            get
            {
                return this.buj;
            }
        }

        /// <summary>
        /// Copies all sixteen arguments into their fields in declaration order, with no validation
        /// or copying of the array and map.
        /// </summary>
        public HardwareInfo(bool loaded, string benchSerialNumber, double collectionInterval, string computerName, double[] delayTimes, string firmwareVersion, InstrumentType instrumentType, string productionModelNumber, string serialNumber, double wavelength, WavelengthClass wavelengthClass, bool hasFan, bool fanControlEnabled, bool fanControlViewEnabled, AttenuationDefaults attenuationDefaults, FSharpMap<Daemon, agu<string, string>[]> commands)
        {
            this.btu = loaded;
            this.btv = benchSerialNumber;
            this.btw = collectionInterval;
            this.btx = computerName;
            this.bty = delayTimes;
            this.btz = firmwareVersion;
            this.bua = instrumentType;
            this.bub = productionModelNumber;
            this.buc = serialNumber;
            this.bud = wavelength;
            this.bue = wavelengthClass;
            this.buf = hasFan;
            this.bug = fanControlEnabled;
            this.buh = fanControlViewEnabled;
            this.bui = attenuationDefaults;
            this.buj = commands;
        }

        /// <summary>
        /// Record text via F# %A, listing every field including the nested limits and the commands
        /// map.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HardwareInfo, string>>(new PrintfFormat<FSharpFunc<HardwareInfo, string>, Unit, string, string, HardwareInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic ordering over all sixteen fields in declaration order. The first non-zero
        /// result decides. It uses F# GenericComparer for the double, array, nested and map steps.
        /// </summary>
        public int CompareTo(HardwareInfo obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    // Booleans compare as 0 or 1, so false sorts before true. For example, loaded
                    // false against true gives -1.
                    int result = (this.btu ? 1 : 0) - (obj.btu ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Ordinal string comparison, so case and culture play no part, and a null
                    // string sorts before a non-null one.
                    result = string.CompareOrdinal(this.btv, obj.btv);
                    if (result != 0)
                    {
                        return result;
                    }
                    double thisValue = this.btw;
                    double otherValue = obj.btw;
                    // The cheap <, > and == tests settle ordinary doubles. Only a NaN on either
                    // side falls through to the generic comparer.
                    result = thisValue < otherValue ? -1 : (thisValue > otherValue ? 1 : (thisValue == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisValue, otherValue)));
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.btx, obj.btx);
                    if (result != 0)
                    {
                        return result;
                    }
                    // The delay arrays are compared element-aware by F# generic comparison, not by
                    // reference.
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comparer, this.bty, obj.bty);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.btz, obj.btz);
                    if (result != 0)
                    {
                        return result;
                    }
                    // The instrument type and, further on, the wavelength class decide through
                    // their own comparer-taking CompareTo.
                    result = this.bua.CompareTo(obj.bua, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.bub, obj.bub);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.buc, obj.buc);
                    if (result != 0)
                    {
                        return result;
                    }
                    thisValue = this.bud;
                    otherValue = obj.bud;
                    // The same NaN-aware pattern as collectionInterval, applied to wavelength.
                    result = thisValue < otherValue ? -1 : (thisValue > otherValue ? 1 : (thisValue == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisValue, otherValue)));
                    if (result != 0)
                    {
                        return result;
                    }
                    result = this.bue.CompareTo(obj.bue, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Three fan flags follow, each ordered false before true.
                    result = (this.buf ? 1 : 0) - (obj.buf ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (this.bug ? 1 : 0) - (obj.bug ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (this.buh ? 1 : 0) - (obj.buh ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Uses AttenuationDefaults.CompareTo(object, IComparer), which casts and
                    // defers to Shared.blk for non-null pairs.
                    result = this.bui.CompareTo(obj.bui, comparer);
                    if (result != 0)
                    {
                        return result;
                    }
                    // The commands map is the final tiebreaker. Its result is returned as is, so 0
                    // here means all sixteen fields tied.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<Daemon, agu<string, string>[]>>(comparer, this.buj, obj.buj);
                }
                else
                {
                    // A non-null receiver sorts after a null argument.
                    return 1;
                }
            }
            else
            {
                // Only reachable for a null receiver. It returns -1 against a value and 0 against
                // null.
                return (obj != null) ? -1 : 0;
            }
        }

        /// <summary>
        /// Throws InvalidCastException for a non-HardwareInfo argument. Null reaches the typed
        /// overload and gets 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((HardwareInfo)obj);
        }

        /// <summary>
        /// The same field order and tiebreak rules as the typed CompareTo, but the caller's comp is
        /// passed to the double, array, union, nested and map steps. String and bool steps do not
        /// depend on comp.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            HardwareInfo x = (HardwareInfo)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    int result = (this.btu ? 1 : 0) - (x.btu ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.btv, x.btv);
                    if (result != 0)
                    {
                        return result;
                    }
                    double thisValue = this.btw;
                    double otherValue = x.btw;
                    // NaN handling here is left to the supplied comp, so results for NaN intervals
                    // can differ between the two overloads.
                    result = thisValue < otherValue ? -1 : (thisValue > otherValue ? 1 : (thisValue == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue)));
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.btx, x.btx);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Array order under the caller's comparer, rather than GenericComparer.
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this.bty, x.bty);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.btz, x.btz);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = this.bua.CompareTo(x.bua, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.bub, x.bub);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = string.CompareOrdinal(this.buc, x.buc);
                    if (result != 0)
                    {
                        return result;
                    }
                    thisValue = this.bud;
                    otherValue = x.bud;
                    result = thisValue < otherValue ? -1 : (thisValue > otherValue ? 1 : (thisValue == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue)));
                    if (result != 0)
                    {
                        return result;
                    }
                    // The wavelength class is ordered with the caller's comp, like the instrument
                    // type above.
                    result = this.bue.CompareTo(x.bue, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (this.buf ? 1 : 0) - (x.buf ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (this.bug ? 1 : 0) - (x.bug ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = (this.buh ? 1 : 0) - (x.buh ? 1 : 0);
                    if (result != 0)
                    {
                        return result;
                    }
                    // Passes comp into the nested record's structural comparer, though that
                    // overload hands Shared.blk a null comparer.
                    result = this.bui.CompareTo(x.bui, comp);
                    if (result != 0)
                    {
                        return result;
                    }
                    // The map tiebreaker uses the caller's comparer. Its value becomes the final
                    // result.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<Daemon, agu<string, string>[]>>(comp, this.buj, x.buj);
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return (obj != null) ? -1 : 0;
            }
        }
    }
}
