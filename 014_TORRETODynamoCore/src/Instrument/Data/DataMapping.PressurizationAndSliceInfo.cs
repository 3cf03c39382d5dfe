/*
 * Defines two immutable record-style types used in data mapping: one holding a daemon and six
 * pressurization-related strings, and one grouping a required DLS mapping with six optional
 * mappings for other instruments, one of which is the pressurization record. Each type implements
 * generic and structural equality, ordering and hashing, so instances can be compared by content
 * and used as keys or set members. Both compare fields in declaration order and stop at the first
 * difference. SliceMappingInfo delegates to PressurizationMappingInfo's structural members through
 * the FSharpOption values, and also derives the set of daemons a slice needs.
 */
namespace TORRETO.DynamoCore.Instrument.Data;
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

public static partial class DataMapping
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class PressurizationMappingInfo : System.IEquatable<PressurizationMappingInfo>, System.Collections.IStructuralEquatable, System.IComparable<PressurizationMappingInfo>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Daemon this pressurization mapping belongs to; it has no public property and is read
        /// only by the equality, ordering and hashing members below, where it is always checked
        /// first.
        /// </summary>
        internal Daemon.DaemonTypes.DaemonType dby;
        /// <summary>
        /// Backing fields for the six public string properties, in the same order as the
        /// constructor parameters; none are checked for null or format.
        /// </summary>
        internal string dbz, dca, dcb, dcc, dcd, dce;
        /// <summary>
        /// Read-only accessors, numbered 1 to 6 as record fields; the values can only be set
        /// through the constructor.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string pressure { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dbz; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string highResolutionPressure { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dca; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public string chassisTemperature { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcb; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public string electronicsTemperature { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcc; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public string valveTemperatures { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcd; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public string valveTempControlPower { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dce; } }

        /// <summary>
        /// DynamicDependency keeps all fields and properties of this type when trimming, so
        /// reflection-based formatting and serialization can still find them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataMapping.PressurizationMappingInfo))]
        public PressurizationMappingInfo(Daemon.DaemonTypes.DaemonType daemon, string pressure, string highResolutionPressure, string chassisTemperature, string electronicsTemperature, string valveTemperatures, string valveTempControlPower)
        {
            // Stores every argument as given with no validation, so null daemons or strings are
            // kept and flow into Equals and CompareTo.
            this.dby = daemon;
            this.dbz = pressure;
            this.dca = highResolutionPressure;
            this.dcb = chassisTemperature;
            this.dcc = electronicsTemperature;
            this.dcd = valveTemperatures;
            this.dce = valveTempControlPower;
        }

        /// <summary>
        /// Formats with the F# "%+A" structured pattern, which prints the record with its field
        /// names and values.
        /// </summary>
        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<DataMapping.PressurizationMappingInfo, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DataMapping.PressurizationMappingInfo, string>, Microsoft.FSharp.Core.Unit, string, string, DataMapping.PressurizationMappingInfo>("%+A")).Invoke(this); }
        /// <summary>
        /// Orders by daemon, then pressure, high-resolution pressure, chassis temperature,
        /// electronics temperature, valve temperatures, and valve control power, returning the
        /// first nonzero result unchanged rather than clamped to -1 or 1.
        /// </summary>
        public int CompareTo(PressurizationMappingInfo obj)
        {
            // Null handling: two nulls are equal, and a null sorts before any instance.
            if (this == null)
            {
                if (obj == null)
                    return 0;
                else
                    return -1;
            }
            else
                if (obj == null)
                return 1;
            else
            {
                PressurizationMappingInfo self = this;
                PressurizationMappingInfo other = obj;
                int result;
                // The F# generic comparer is passed to the daemon comparison, so this overload
                // behaves like the structural one called with that comparer.
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                Daemon.DaemonTypes.DaemonType selfDaemon = self.dby;
                Daemon.DaemonTypes.DaemonType otherDaemon = other.dby;
                // The daemon comparison can run up to three times: once for the less-than test,
                // once for the greater-than test, and once to take its value.
                if (selfDaemon.CompareTo(otherDaemon, genericComparer) < 0)
                    result = selfDaemon.CompareTo(otherDaemon, genericComparer);
                else if (selfDaemon.CompareTo(otherDaemon, genericComparer) > 0)
                    result = selfDaemon.CompareTo(otherDaemon, genericComparer);
                else
                {
                    // Strings compare ordinally by character code, not by number or culture, so
                    // "10" sorts before "9" because '1' is below '9'; a null string sorts before
                    // any non-null one.
                    int pressureCmp = string.CompareOrdinal(self.dbz, other.dbz);
                    if (pressureCmp < 0)
                        result = pressureCmp;
                    else if (pressureCmp > 0)
                        result = pressureCmp;
                    else
                    {
                        int highResCmp = string.CompareOrdinal(self.dca, other.dca);
                        if (highResCmp < 0)
                            result = highResCmp;
                        else if (highResCmp > 0)
                            result = highResCmp;
                        else
                        {
                            int chassisCmp = string.CompareOrdinal(self.dcb, other.dcb);
                            if (chassisCmp < 0)
                                result = chassisCmp;
                            else if (chassisCmp > 0)
                                result = chassisCmp;
                            else
                            {
                                int electronicsCmp = string.CompareOrdinal(self.dcc, other.dcc);
                                if (electronicsCmp < 0)
                                    result = electronicsCmp;
                                else if (electronicsCmp > 0)
                                    result = electronicsCmp;
                                else
                                {
                                    // If valve temperatures also tie, valve control power alone
                                    // decides, and 0 means all seven fields match.
                                    int valveCmp = string.CompareOrdinal(self.dcd, other.dcd);
                                    if (valveCmp < 0)
                                        result = valveCmp;
                                    else if (valveCmp > 0)
                                        result = valveCmp;
                                    else
                                        result = string.CompareOrdinal(self.dce, other.dce);
                                }
                            }
                        }
                    }
                }
                // A result of 0 here agrees with Equals, since both check the same fields and both
                // compare strings ordinally.
                return result;
            }
        }

        /// <summary>
        /// The argument is cast directly, so a non-null object of another type throws
        /// InvalidCastException, and a null argument takes the null branch of the typed overload.
        /// </summary>
        public int CompareTo(object obj) { return this.CompareTo((PressurizationMappingInfo) obj); }

        /// <summary>
        /// The structural overload passes the caller's comparer only to the daemon comparison; the
        /// six strings are still compared ordinally whatever comparer is supplied.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            PressurizationMappingInfo self = this;
            PressurizationMappingInfo other = (PressurizationMappingInfo) obj;
            // The cast happens before the null checks, so the type mismatch rule above applies
            // here too.
            if (this == null)
            {
                if (((PressurizationMappingInfo) obj) == null)
                    return 0;
                else
                    return -1;
            }
            else
                if (((PressurizationMappingInfo) obj) == null)
                return 1;
            else
            {
                int result;
                Daemon.DaemonTypes.DaemonType selfDaemon = self.dby;
                Daemon.DaemonTypes.DaemonType otherDaemon = other.dby;
                if (selfDaemon.CompareTo(otherDaemon, comp) < 0)
                    result = selfDaemon.CompareTo(otherDaemon, comp);
                else if (selfDaemon.CompareTo(otherDaemon, comp) > 0)
                    result = selfDaemon.CompareTo(otherDaemon, comp);
                else
                {
                    // Same chain and ordinal string rule as the generic CompareTo; only the daemon
                    // step uses comp.
                    int pressureCmp = string.CompareOrdinal(self.dbz, other.dbz);
                    if (pressureCmp < 0)
                        result = pressureCmp;
                    else if (pressureCmp > 0)
                        result = pressureCmp;
                    else
                    {
                        int highResCmp = string.CompareOrdinal(self.dca, other.dca);
                        if (highResCmp < 0)
                            result = highResCmp;
                        else if (highResCmp > 0)
                            result = highResCmp;
                        else
                        {
                            int chassisCmp = string.CompareOrdinal(self.dcb, other.dcb);
                            if (chassisCmp < 0)
                                result = chassisCmp;
                            else if (chassisCmp > 0)
                                result = chassisCmp;
                            else
                            {
                                int electronicsCmp = string.CompareOrdinal(self.dcc, other.dcc);
                                if (electronicsCmp < 0)
                                    result = electronicsCmp;
                                else if (electronicsCmp > 0)
                                    result = electronicsCmp;
                                else
                                {
                                    int valveCmp = string.CompareOrdinal(self.dcd, other.dcd);
                                    if (valveCmp < 0)
                                        result = valveCmp;
                                    else if (valveCmp > 0)
                                        result = valveCmp;
                                    else
                                        result = string.CompareOrdinal(self.dce, other.dce);
                                }
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Structural hash; a non-null instance is hashed by DataMapping.HashPressurization with
        /// the given comparer.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // The comparer is passed on so that equal instances under a structural comparer
                // also hash alike.
                return DataMapping.HashPressurization(comp, this, null);
            }
            else
                return 0;
        }

        /// <summary>
        /// The plain hash uses the F# generic equality comparer, which makes it match the Equals
        /// overloads.
        /// </summary>
        public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }

        /// <summary>
        /// Structural equality: the daemon is compared with comp and the six strings with ordinal
        /// string.Equals, stopping at the first mismatch.
        /// </summary>
        public bool Equals(PressurizationMappingInfo obj, System.Collections.IEqualityComparer comp)
        {
            PressurizationMappingInfo self = this;
            PressurizationMappingInfo other = obj;
            // Two nulls count as equal; null against an instance does not.
            if (this == null)
            {
                if (obj == null)
                    return true;
                else
                    return false;
            }
            else
                if (obj == null)
                return false;
            else if (self.dby.Equals(other.dby, comp))
            {
                // string.Equals is static and ordinal, so two null strings are equal and case
                // differences are not ignored.
                if (string.Equals(self.dbz, other.dbz))
                {
                    if (string.Equals(self.dca, other.dca))
                    {
                        if (string.Equals(self.dcb, other.dcb))
                        {
                            if (string.Equals(self.dcc, other.dcc))
                            {
                                if (string.Equals(self.dcd, other.dcd))
                                    return string.Equals(self.dce, other.dce);
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Any object that is not a PressurizationMappingInfo, including null, gives false rather
        /// than throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            PressurizationMappingInfo self = this;
            PressurizationMappingInfo other = obj as PressurizationMappingInfo;
            if (other != null)
            {
                return self.Equals(other, comp);
            }
            else
                return false;
        }

        /// <summary>
        /// Non-structural equality: the same field order as the comparer-based overload, but the
        /// daemon uses its own Equals with no comparer argument.
        /// </summary>
        public bool Equals(PressurizationMappingInfo obj)
        {
            if (this == null)
            {
                if (obj == null)
                    return true;
                else
                    return false;
            }
            else
                if (obj == null)
                return false;
            else if (this.dby.Equals(obj.dby))
            {
                // Strings are checked in constructor order; the first mismatch returns false, so
                // later fields are not read.
                if (string.Equals(this.dbz, obj.dbz))
                {
                    if (string.Equals(this.dca, obj.dca))
                    {
                        if (string.Equals(this.dcb, obj.dcb))
                        {
                            if (string.Equals(this.dcc, obj.dcc))
                            {
                                if (string.Equals(this.dcd, obj.dcd))
                                    return string.Equals(this.dce, obj.dce);
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Routes to the typed Equals after a safe cast; null or another type returns false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            PressurizationMappingInfo pressurizationMappingInfo = obj as PressurizationMappingInfo;
            if (pressurizationMappingInfo != null)
            {
                return this.Equals(pressurizationMappingInfo);
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Serializable record for one slice: a required DLS mapping and six optional mappings for
    /// MALS, ELS, HPLC, HPLC connect, pressurization and camera.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class SliceMappingInfo : System.IEquatable<SliceMappingInfo>, System.Collections.IStructuralEquatable, System.IComparable<SliceMappingInfo>, System.IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// DLS mapping, the only part that is not optional; member calls on it in CompareTo, Equals
        /// and GetHashCode assume it is not null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal DataMapping.DlsMappingInfo dcf;
        /// <summary>
        /// Optional instrument mappings: an F# None is stored as null, so a null field means that
        /// instrument is absent from the slice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.MalsMappingInfo> dcg;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.ElsMappingInfo> dch;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.HplcMappingInfo> dci;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.HplcConnectMappingInfo> dcj;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.PressurizationMappingInfo> dck;
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<DataMapping.CameraMappingInfo> dcl;
        /// <summary>
        /// Read-only accessors numbered 0 to 6; field order here is the order used by equality and
        /// comparison.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public DataMapping.DlsMappingInfo dls { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcf; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public FSharpOption<DataMapping.MalsMappingInfo> mals { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcg; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public FSharpOption<DataMapping.ElsMappingInfo> els { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dch; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public FSharpOption<DataMapping.HplcMappingInfo> hplc { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dci; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public FSharpOption<DataMapping.HplcConnectMappingInfo> hplcConnect { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcj; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public FSharpOption<DataMapping.PressurizationMappingInfo> pressurization { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dck; } }
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public FSharpOption<DataMapping.CameraMappingInfo> camera { [System.Diagnostics.DebuggerNonUserCodeAttribute] get { return this.dcl; } }

        /// <summary>
        /// DynamicDependency keeps all fields and properties of this type when trimming, as on the
        /// pressurization record.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataMapping.SliceMappingInfo))]
        public SliceMappingInfo(DataMapping.DlsMappingInfo dls, FSharpOption<DataMapping.MalsMappingInfo> mals, FSharpOption<DataMapping.ElsMappingInfo> els, FSharpOption<DataMapping.HplcMappingInfo> hplc, FSharpOption<DataMapping.HplcConnectMappingInfo> hplcConnect, FSharpOption<DataMapping.PressurizationMappingInfo> pressurization, FSharpOption<DataMapping.CameraMappingInfo> camera)
        {
            // Stores the parts as passed; absent instruments arrive as null options.
            this.dcf = dls;
            this.dcg = mals;
            this.dch = els;
            this.dci = hplc;
            this.dcj = hplcConnect;
            this.dck = pressurization;
            this.dcl = camera;
        }

        /// <summary>
        /// Formats with the F# "%+A" pattern, showing each part by field name, with absent options
        /// printed as None.
        /// </summary>
        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<SliceMappingInfo, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SliceMappingInfo, string>, Microsoft.FSharp.Core.Unit, string, string, SliceMappingInfo>("%+A")).Invoke(this); }
        /// <summary>
        /// Orders by the DLS mapping first, then the MALS option, and leaves any further tie to
        /// CompareSliceMappingInfoTail, returning the first nonzero value unchanged.
        /// </summary>
        public int CompareTo(SliceMappingInfo obj)
        {
            if (this == null)
            {
                if (obj == null)
                    return 0;
                else
                    return -1;
            }
            else
                if (obj == null)
                return 1;
            else
            {
                SliceMappingInfo self = this;
                SliceMappingInfo other = obj;
                int result;
                // The F# generic comparer is used for every step here, so this matches the
                // structural overload called with that comparer.
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                DataMapping.DlsMappingInfo selfDls = self.dcf;
                DataMapping.DlsMappingInfo otherDls = other.dcf;
                // The DLS comparison may be evaluated up to three times before its value is kept.
                if (selfDls.CompareTo(otherDls, genericComparer) < 0)
                    result = selfDls.CompareTo(otherDls, genericComparer);
                else if (selfDls.CompareTo(otherDls, genericComparer) > 0)
                    result = selfDls.CompareTo(otherDls, genericComparer);
                else
                {
                    // F# option comparison treats None as less than any Some, and compares two
                    // Some values by their contents.
                    int malsCmp = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.MalsMappingInfo>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, self.dcg, other.dcg);
                    if (malsCmp < 0)
                        result = malsCmp;
                    else if (malsCmp > 0)
                        result = malsCmp;
                    else
                        result = DataMapping.CompareSliceMappingInfoTail(self, other, null);
                }
                // As in the pressurization record, two nulls compare as 0 and null sorts first.
                return result;
            }
        }

        /// <summary>
        /// Direct cast: a non-null argument of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) { return this.CompareTo((SliceMappingInfo) obj); }

        /// <summary>
        /// Structural ordering that passes the caller's comparer to the DLS comparison, the MALS
        /// option comparison and the tail helper.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            SliceMappingInfo self = this;
            SliceMappingInfo other = (SliceMappingInfo) obj;
            if (this == null)
            {
                if (((SliceMappingInfo) obj) == null)
                    return 0;
                else
                    return -1;
            }
            else
                if (((SliceMappingInfo) obj) == null)
                return 1;
            else
            {
                int result;
                DataMapping.DlsMappingInfo selfDls = self.dcf;
                DataMapping.DlsMappingInfo otherDls = other.dcf;
                if (selfDls.CompareTo(otherDls, comp) < 0)
                    result = selfDls.CompareTo(otherDls, comp);
                else if (selfDls.CompareTo(otherDls, comp) > 0)
                    result = selfDls.CompareTo(otherDls, comp);
                else
                {
                    // Same ordering as the generic CompareTo, except that comp is used wherever
                    // that one uses the generic comparer.
                    int malsCmp = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.MalsMappingInfo>>(comp, self.dcg, other.dcg);
                    if (malsCmp < 0)
                        result = malsCmp;
                    else if (malsCmp > 0)
                        result = malsCmp;
                    else
                        result = DataMapping.CompareSliceMappingInfoTailWith(comp, self, other, null);
                }
                return result;
            }
        }

        /// <summary>
        /// Combines the hashes of all seven parts, starting from the camera option and ending with
        /// the DLS mapping, each time mixing the running value with shifts.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                // Each step computes hash = -1640531527 + (partHash + (hash << 6) + (hash >> 2));
                // with a start of 0 and a camera hash of 5, the first step gives -1640531522.
                int hash = 0;
                // Absent options are hashed through the F# generic hash with the same comparer, so
                // a pressurization part uses that record's structural GetHashCode.
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.CameraMappingInfo>>(comp, this.dcl) + (hash << 6)) + (hash >> 2));
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.PressurizationMappingInfo>>(comp, this.dck) + (hash << 6)) + (hash >> 2));
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.HplcConnectMappingInfo>>(comp, this.dcj) + (hash << 6)) + (hash >> 2));
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.HplcMappingInfo>>(comp, this.dci) + (hash << 6)) + (hash >> 2));
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.ElsMappingInfo>>(comp, this.dch) + (hash << 6)) + (hash >> 2));
                hash = -1640531527 + ((Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.MalsMappingInfo>>(comp, this.dcg) + (hash << 6)) + (hash >> 2));
                // The DLS hash is mixed in last and is called as a member, so a null DLS part
                // throws here.
                hash = -1640531527 + ((this.dcf.GetHashCode(comp) + (hash << 6)) + (hash >> 2));
                // The int sums may overflow and wrap, and that is harmless for a hash.
                return hash;
            }
            else
                return 0;
        }

        /// <summary>
        /// The plain hash uses the F# generic equality comparer, matching the Equals overloads.
        /// </summary>
        public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }

        /// <summary>
        /// Structural equality: the DLS mapping is checked with comp, then each option in field
        /// order with F# generic equality under comp, stopping at the first mismatch.
        /// </summary>
        public bool Equals(SliceMappingInfo obj, System.Collections.IEqualityComparer comp)
        {
            SliceMappingInfo self = this;
            SliceMappingInfo other = obj;
            if (this == null)
            {
                if (obj == null)
                    return true;
                else
                    return false;
            }
            else
                if (obj == null)
                return false;
            else if (self.dcf.Equals(other.dcf, comp))
            {
                // Two None options are equal; None against Some is not; two Some values are
                // compared by content, reaching for example PressurizationMappingInfo.Equals with
                // comp.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.MalsMappingInfo>>(comp, self.dcg, other.dcg))
                {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.ElsMappingInfo>>(comp, self.dch, other.dch))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.HplcMappingInfo>>(comp, self.dci, other.dci))
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.HplcConnectMappingInfo>>(comp, self.dcj, other.dcj))
                            {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.PressurizationMappingInfo>>(comp, self.dck, other.dck))
                                    return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.CameraMappingInfo>>(comp, self.dcl, other.dcl);
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// A null argument or an object of another type returns false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            SliceMappingInfo self = this;
            SliceMappingInfo other = obj as SliceMappingInfo;
            if (other != null)
            {
                return self.Equals(other, comp);
            }
            else
                return false;
        }

        /// <summary>
        /// Slice with no DLS mapping and every optional instrument absent; a new instance is built
        /// on each access.
        /// </summary>
        public static SliceMappingInfo Default => new SliceMappingInfo(DataMapping.DlsMappingInfo.NoDls, null, null, null, null, null, null);
        /// <summary>
        /// Builds an F# set from a SliceNeededDaemonsSequence over this slice, so repeated daemons
        /// are kept once and the set is ordered by daemon comparison; it is rebuilt on each access.
        /// </summary>
        public FSharpSet<Daemon.DaemonTypes.DaemonType> NeededDaemons => new FSharpSet<Daemon.DaemonTypes.DaemonType>(new DataMapping.SliceNeededDaemonsSequence(this, null, 0, null));

        /// <summary>
        /// Non-structural equality: same field order as the comparer-based overload, with the DLS
        /// mapping using its own Equals and the options using F# ER equality.
        /// </summary>
        public bool Equals(SliceMappingInfo obj)
        {
            if (this == null)
            {
                if (obj == null)
                    return true;
                else
                    return false;
            }
            else
                if (obj == null)
                return false;
            else if (this.dcf.Equals(obj.dcf))
            {
                // ER equality compares the option contents through their own equality, with None
                // equal only to None.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.MalsMappingInfo>>(this.dcg, obj.dcg))
                {
                    if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.ElsMappingInfo>>(this.dch, obj.dch))
                    {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.HplcMappingInfo>>(this.dci, obj.dci))
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.HplcConnectMappingInfo>>(this.dcj, obj.dcj))
                            {
                                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.PressurizationMappingInfo>>(this.dck, obj.dck))
                                    return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.CameraMappingInfo>>(this.dcl, obj.dcl);
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Safe cast and then the typed Equals; anything that is not a SliceMappingInfo returns
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            SliceMappingInfo sliceMappingInfo = obj as SliceMappingInfo;
            if (sliceMappingInfo != null)
            {
                return this.Equals(sliceMappingInfo);
            }
            else
                return false;
        }
    }
}
