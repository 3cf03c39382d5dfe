/*
 * Defines daemon identification and configuration values with structural equality, ordering,
 * hashing and text formatting. DaemonType selects a case by an integer tag. Its Other case also
 * carries an integer, which takes part in ordering, equality, hashing and the name. ParameterValue
 * pairs a parameter with its value, DaemonConfig holds raw configuration text plus its parameter
 * list, and CommandDescription pairs a command with a description. The record types compare fields
 * in declaration order with ordinal string comparison, sort a null argument below any instance,
 * and hash by folding each field through a shift-and-add step. ToString output comes from F# %A
 * structured printing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon;

public static partial class DaemonTypes
{
    public partial class DaemonType : IEquatable<DaemonType>, IStructuralEquatable, IComparable<DaemonType>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Builds the text the debugger shows for an Other value, because Other's DebuggerDisplay
        /// points here. It uses the F# "%+0.8A" format rather than ToString's plain "%+A".
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<DaemonType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Renders the value with F# structured %+A formatting, so the text comes from F# printing
        /// rather than from the Name property.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<DaemonType, string>, Unit, string, string, DaemonType>("%+A")).Invoke(
                    this);
        }

        /// <summary>
        /// Orders first by case tag and, only when both values are case 17, by the carried integer.
        /// A null argument sorts below any value, so x.CompareTo(null) is 1. Tags 2 and 5 give -1,
        /// and Other(7) against Other(3) gives 1.
        /// </summary>
        public int CompareTo(DaemonType obj)
        {
            if (obj != null)
            {
                var x = _tag;
                var y = obj._tag;
                if (x == y)
                {
                    // Case 17 is the tag Other passes to its base constructor, so once the tags
                    // match, both casts below succeed.
                    if (Tag == 17)
                    {
                        Other other = (Other)this;
                        Other other2 = (Other)obj;
                        var item = other.item;
                        var item2 = other2.item;
                        return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
                    }
                    // Cases other than 17 carry no data, so matching tags mean the values are
                    // equal.
                    return 0;
                }
                // Returns only -1 or 1, never the size of the tag difference.
                return (x > y) ? 1 : (-1);
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an argument that is not a DaemonType, while
        /// null passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((DaemonType)obj);
        }

        /// <summary>
        /// Repeats the tag-then-integer ordering of CompareTo(DaemonType), with the same cast
        /// behaviour as the one-argument object overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DaemonType daemonType = (DaemonType)obj;
            if (daemonType != null)
            {
                var x = _tag;
                var y = daemonType._tag;
                if (x == y)
                {
                    if (Tag == 17)
                    {
                        Other other = (Other)this;
                        Other other2 = (Other)daemonType;
                        var item = other.item;
                        var item2 = other2.item;
                        return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
                    }
                    return 0;
                }
                return (x > y) ? 1 : (-1);
            }
            return 1;
        }

        /// <summary>
        /// Every case but Other hashes to its tag alone. For Other, the seed 17 is mixed once:
        /// -1640531527 + item + (17 &lt;&lt; 6) + (17 &gt;&gt; 2) = -1640531527 + item + 1092. So
        /// Other(5) hashes to -1640530430.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            if (Tag == 17)
            {
                Other other = (Other)this;
                num = 17;
                num = -1640531527 + (other.item + ((num << 6) + (num >> 2)));
                return num;
            }
            return _tag;
        }

        /// <summary>
        /// Delegates to the structural overload with F#'s generic equality comparer, so both hash
        /// paths give the same number.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Values are equal only when their tags match and, for Other, their carried integers
        /// match; null is never equal. Other(4) equals Other(4) but not Other(5).
        /// </summary>
        public bool Equals(DaemonType obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                var x = _tag;
                var y = obj._tag;
                if (x == y)
                {
                    if (Tag == 17)
                    {
                        Other other = (Other)this;
                        Other other2 = (Other)obj;
                        return other.item == other2.item;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Gives false for any argument that is not a DaemonType, including null, instead of
        /// throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            DaemonType daemonType = this;
            return (!(obj is DaemonType daemonType2)) ? false : daemonType.Equals(daemonType2, comp);
        }

        /// <summary>
        /// Maps each tag to a fixed name, and Other appends its integer, so Other(42) yields
        /// "Other-42". Any tag not listed, tag 0 included, falls through to "NanostarControl".
        /// </summary>
        public string Name
        {
            get
            {
                return Tag switch
                {
                    1 => "NanostarEos",
                    2 => "Nanostar2Neon",
                    3 => "ZetaStarNeon",
                    4 => "Dls",
                    5 => "OS",
                    6 => "WAR",
                    7 => "HeleosEos",
                    8 => "DawnNeon",
                    9 => "UltradawnNeon",
                    10 => "HplcControl",
                    11 => "HplcConnectControl",
                    12 => "HplcConnectDawnControl",
                    13 => "Atlas",
                    14 => "WPRControl",
                    15 => "PR",
                    16 => "Camera",
                    17 => $"Other-{((Other)this).item}",
                    _ => "NanostarControl"
                };
            }
        }

        /// <summary>
        /// Follows the same rule as the comparer overload: matching tags, plus matching integers
        /// for Other.
        /// </summary>
        public bool Equals(DaemonType obj)
        {
            if (obj != null)
            {
                var x = _tag;
                var y = obj._tag;
                if (x == y)
                {
                    if (Tag == 17)
                    {
                        var other = (Other)this;
                        var other2 = (Other)obj;
                        return other.item == other2.item;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The as-cast turns a non-DaemonType argument into null, which the typed overload reports
        /// as unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            return false || Equals(obj as DaemonType);
        }

        /// <summary>
        /// Case with tag 17 that carries an arbitrary integer. Two Other values with the same
        /// integer are equal, hash alike and print the same name.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(OtherDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Other : DaemonType
        {
            /// <summary>
            /// Hidden from the debugger, which shows the proxy's Item instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            /// <summary>
            /// Internal, so Other values can only be created inside this assembly. It passes 17 as
            /// the tag that every tag check above relies on.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DaemonType))]
            [DebuggerNonUserCode]
            internal Other(int item): base(17)
            {
                this.item = item;
            }

            /// <summary>
            /// Public read-only access to the carried integer.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for Other that exposes only Item, read from the wrapped instance.
        /// </summary>
        [SpecialName]
        internal class OtherDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Other _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DaemonType))]
            [DebuggerNonUserCode]
            public OtherDebugTypeProxy(Other obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Immutable pair of strings, ordered by ordinal comparison of param and then value, with
    /// equality and hashing that accept null fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParameterValue: IEquatable<ParameterValue>, IStructuralEquatable, IComparable<ParameterValue>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _param;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _value;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string param
        {
            [DebuggerNonUserCode]
            get
            {
                return _param;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string value
        {
            [DebuggerNonUserCode]
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Stores both strings as given. Null is accepted, and every comparison, equality check and
        /// hash below handles it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParameterValue))]
        public ParameterValue(string param, string value)
        {
            _param = param;
            _value = value;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<ParameterValue, string>, Unit, string, string, ParameterValue>("%+A")).Invoke(
                    this);
        }

        /// <summary>
        /// Returns the raw CompareOrdinal result, so only its sign is meaningful; the magnitude can
        /// exceed 1. If param "a" is compared with "b", the result is negative and value is never
        /// consulted. A null argument gives 1.
        /// </summary>
        public int CompareTo(ParameterValue obj)
        {
            if (obj != null)
            {
                int num;
                num = string.CompareOrdinal(_param, obj._param);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Reached only when the params are ordinally equal. Under CompareOrdinal a null
                // string sorts before any non-null one.
                return string.CompareOrdinal(_value, obj._value);
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ParameterValue)obj);
        }

        /// <summary>
        /// Uses the same ordering as the typed overload, and an argument that is not a
        /// ParameterValue throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ParameterValue parameterValue = (ParameterValue)obj;
            if (parameterValue != null)
            {
                var num = string.CompareOrdinal(_param, parameterValue._param);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return string.CompareOrdinal(_value, parameterValue._value);
            }
            return 1;
        }

        /// <summary>
        /// Folds value first and then param into the running number. Each step adds the fixed
        /// constant, the field's hash, and (num &lt;&lt; 6) + (num &gt;&gt; 2), with a null field
        /// contributing 0. Because the fold order is fixed, swapping param and value generally
        /// changes the hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            num = -1640531527 + (((_value != null) ? _value.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (((_param != null) ? _param.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Requires an ordinal, case-sensitive match of both fields. Two null params count as
        /// equal, and a null argument gives false.
        /// </summary>
        public bool Equals(ParameterValue obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (string.Equals(_param, obj._param))
                {
                    return string.Equals(_value, obj._value);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Gives false for any argument that is not a ParameterValue.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            ParameterValue parameterValue = this;
            return (!(obj is ParameterValue parameterValue2)) ? false : parameterValue.Equals(parameterValue2, comp);
        }

        public bool Equals(ParameterValue obj)
        {
            if (obj != null)
            {
                if (string.Equals(_param, obj._param))
                {
                    return string.Equals(_value, obj._value);
                }
                return false;
            }
            return false;
        }

        public sealed override bool Equals(object obj)
        {
            return false || Equals(obj as ParameterValue);
        }
    }

    /// Raw daemon configuration with all parameters in the order as they appear in the configuration file
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DaemonConfig : IEquatable<DaemonConfig>, IStructuralEquatable, IComparable<DaemonConfig>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Raw configuration text, which is the first key for both ordering and equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _rawConfig;

        /// <summary>
        /// Parameters in file order, stored as the same array instance the constructor received and
        /// returned as is by the property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ParameterValue[] _parameters;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string rawConfig
        {
            [DebuggerNonUserCode]
            get
            {
                return _rawConfig;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public ParameterValue[] parameters
        {
            [DebuggerNonUserCode]
            get
            {
                return _parameters;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DaemonConfig))]
        public DaemonConfig(string rawConfig, ParameterValue[] parameters)
        {
            _rawConfig = rawConfig;
            _parameters = parameters;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<DaemonConfig, string>, Unit, string, string, DaemonConfig>("%+A")).Invoke(
                    this);
        }

        /// <summary>
        /// Orders by raw text ordinally, then compares the parameter arrays structurally with F#'s
        /// generic comparer, which applies ParameterValue's own ordering to the elements. A null
        /// argument gives 1.
        /// </summary>
        public int CompareTo(DaemonConfig obj)
        {
            if (obj != null)
            {
                int num;
                num = string.CompareOrdinal(_rawConfig, obj._rawConfig);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                    LanguagePrimitives.GenericComparer, _parameters, obj._parameters);
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DaemonConfig)obj);
        }

        /// <summary>
        /// Unlike the typed overload, this one passes the supplied comparer into the array
        /// comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DaemonConfig daemonConfig = (DaemonConfig)obj;
            if (daemonConfig != null)
            {
                var num = string.CompareOrdinal(_rawConfig, daemonConfig._rawConfig);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _parameters,
                    daemonConfig._parameters);
            }
            return 1;
        }

        /// <summary>
        /// Hashes the parameter array by content through F# generic hashing first, then folds in
        /// the raw text with the same mix; null raw text contributes 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _parameters) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (((_rawConfig != null) ? _rawConfig.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The raw text must match ordinally before the arrays are compared element by element with
        /// the supplied comparer.
        /// </summary>
        public bool Equals(DaemonConfig obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (string.Equals(_rawConfig, obj._rawConfig))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _parameters, obj._parameters);
                }
                return false;
            }
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Gives false for any argument that is not a DaemonConfig, including null.
            DaemonConfig daemonConfig = obj as DaemonConfig;
            return false || daemonConfig is not null && Equals(daemonConfig, comp);
        }

        /// <summary>
        /// Builds a new instance on every read, with empty raw text and no parameters. Two Default
        /// values are still equal, because equality compares content rather than references.
        /// </summary>
        public static DaemonConfig Default => new("", Array.Empty<DaemonTypes.ParameterValue>());

        /// <summary>
        /// Uses F# structural equality on the arrays, so two distinct arrays holding equal
        /// ParameterValue elements count as equal.
        /// </summary>
        public bool Equals(DaemonConfig obj)
        {
            if (obj != null)
            {
                if (string.Equals(_rawConfig, obj._rawConfig))
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_parameters, obj._parameters);
                }
                return false;
            }
            return false;
        }

        public sealed override bool Equals(object obj)
        {
            DaemonConfig daemonConfig = obj as DaemonConfig;
            return daemonConfig is not null && Equals(daemonConfig);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class CommandDescription : IEquatable<CommandDescription>, IStructuralEquatable, IComparable<CommandDescription>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _cmd;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _desc;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string cmd
        {
            [DebuggerNonUserCode]
            get
            {
                return _cmd;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string desc
        {
            [DebuggerNonUserCode]
            get
            {
                return _desc;
            }
        }

        /// <summary>
        /// Stores command and description as given; both fields feed ordering, equality and
        /// hashing.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CommandDescription))]
        public CommandDescription(string cmd, string desc)
        {
            _cmd = cmd;
            _desc = desc;
        }

        /// <summary>
        /// Renders with F# structured %+A formatting, as the other record types do.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<CommandDescription, string>, Unit, string, string,
                        CommandDescription>("%+A")).Invoke(
                    this);

        }

        /// <summary>
        /// Orders by command ordinally, then by description, returning the raw ordinal difference.
        /// Comparing "run" with "stop" is negative on the command alone, and a null argument gives
        /// 1.
        /// </summary>
        public int CompareTo(CommandDescription obj)
        {
            if (obj != null)
            {
                int num;
                num = string.CompareOrdinal(_cmd, obj._cmd);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return string.CompareOrdinal(_desc, obj._desc);
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((CommandDescription)obj);
        }

        /// <summary>
        /// The cast throws InvalidCastException for a non-CommandDescription argument, while null
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CommandDescription commandDescription = (CommandDescription)obj;
            if (commandDescription != null)
            {
                var num = string.CompareOrdinal(_cmd, commandDescription._cmd);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return string.CompareOrdinal(_desc, commandDescription._desc);
            }
            return 1;
        }

        /// <summary>
        /// Folds desc first and then cmd with the same constant and shifts as ParameterValue, with
        /// a null field contributing 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            var num = 0;
            num = -1640531527 + (((_desc != null) ? _desc.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (((_cmd != null) ? _cmd.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Both strings must match ordinally, and a null argument gives false.
        /// </summary>
        public bool Equals(CommandDescription obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (string.Equals(_cmd, obj._cmd))
                {
                    return string.Equals(_desc, obj._desc);
                }
                return false;
            }
            return false;
        }
    }
}
