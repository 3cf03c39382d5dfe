/*
 * Defines the value types for automatic attenuation and temperature control.
 * AutoAttenuationOverride is a tagged union: NoOverride, SlsDls, DlsOnly and Els are shared
 * singletons, and Other carries an int. AutoAttenuationConfig and TemperatureResult get
 * field-by-field equality and hashing, and TempCtrlInfo exposes a set point, a ramp rate and a
 * minimum temperature. Each equality, hash and comparison member checks the integer tag or the
 * fields in a fixed order, so values built from the same data compare equal. Text output for the
 * union and TemperatureResult goes through F# %A structured printf formatting.
 */
namespace TORRETO.DynamoCore.Daemon;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

public static partial class DaemonTypes
{
    // ---------------------------------------------------
    // AutoAttenuationOverride type

    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class AutoAttenuationOverride : IEquatable<AutoAttenuationOverride>, System.Collections.IStructuralEquatable, IComparable<AutoAttenuationOverride>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case number: 0 NoOverride, 1 SlsDls, 2 DlsOnly, 3 Els, 4 Other. Every Is* property,
        /// comparison, equality and hash branches on this value rather than on the runtime type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Each payload-free case has one shared instance, so NoOverride, SlsDls, DlsOnly and Els
        /// return the same object on every access; only Other allocates new objects.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AutoAttenuationOverride _unique_NoOverride = new AutoAttenuationOverride(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AutoAttenuationOverride _unique_SlsDls = new AutoAttenuationOverride(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AutoAttenuationOverride _unique_DlsOnly = new AutoAttenuationOverride(2);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly AutoAttenuationOverride _unique_Els = new AutoAttenuationOverride(3);

        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
        /// types. The constructor is internal, so outside code gets values only through the static
        /// case properties or NewOther.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AutoAttenuationOverride))]
        [DebuggerNonUserCode]
        internal AutoAttenuationOverride(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AutoAttenuationOverride NoOverride
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_NoOverride;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoOverride
        {
            [DebuggerNonUserCode]
            get
            {
                // Reads Tag, so an Other instance, which always carries tag 4, reports false here
                // and true only for IsOther.
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AutoAttenuationOverride SlsDls
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_SlsDls;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSlsDls
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AutoAttenuationOverride DlsOnly
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_DlsOnly;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDlsOnly
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static AutoAttenuationOverride Els
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get
            {
                return _unique_Els;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEls
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Allocates a fresh Other on every call, even for an equal item. Compare Other values with
        /// Equals, not by reference: NewOther(5).Equals(NewOther(5)) is true, although the two are
        /// different objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static AutoAttenuationOverride NewOther(int item)
        {
            return new AutoAttenuationOverride.Other(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOther
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 4;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Backs the DebuggerDisplay attribute on the type, formatting the value with the F# %A
            // printf specifier so a debugger shows the case name and any payload.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AutoAttenuationOverride, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Uses F# structured %A printing, which writes the case name followed by the item for
            // an Other value.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AutoAttenuationOverride, string>, Unit, string, string, AutoAttenuationOverride>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag and then, for two Other values, by item. Different tags return their
        /// difference: NoOverride against Els gives 0 - 3 = -3. Tags stay within 0 to 4, so the
        /// subtraction cannot overflow. A null argument sorts before this value and returns 1.
        /// </summary>
        public int CompareTo(AutoAttenuationOverride obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        // An equal tag of 4 means both values are Other, so both casts succeed.
                        // Items 7 and 2 give 1, items 2 and 7 give -1, and equal items give 0.
                        if (Tag == 4)
                        {
                            Other other = (Other)(object)this;
                            Other other2 = (Other)(object)obj;
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            int item = other.item;
                            int item2 = other2.item;
                            return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
                        }
                        return 0;
                    }
                    return num - num2;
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
        /// The cast throws InvalidCastException for an object of another type. A null obj becomes a
        /// null reference and yields 1 through the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((AutoAttenuationOverride)obj);
        }

        /// <summary>
        /// Gives the same ordering as CompareTo(AutoAttenuationOverride). The comparer is not
        /// consulted because the only payload is an int, which is compared directly.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            AutoAttenuationOverride autoAttenuationOverride = (AutoAttenuationOverride)obj;
            if (this != null)
            {
                if ((AutoAttenuationOverride)obj != null)
                {
                    int num = _tag;
                    int num2 = autoAttenuationOverride._tag;
                    if (num == num2)
                    {
                        if (Tag == 4)
                        {
                            Other other = (Other)(object)this;
                            Other other2 = (Other)(object)autoAttenuationOverride;
                            int item = other.item;
                            int item2 = other2.item;
                            return (item > item2) ? 1 : ((item < item2) ? (-1) : 0);
                        }
                        return 0;
                    }
                    return num - num2;
                }
                return 1;
            }
            if ((AutoAttenuationOverride)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Payload-free cases hash to their tag, 0 to 3. An Other mixes tag 4 with its item. For
        /// item 5, num starts at 4, (4 &lt;&lt; 6) + (4 &gt;&gt; 2) is 257, and the hash is
        /// -1640531527 + 5 + 257 = -1640531265.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                if (Tag == 4)
                {
                    Other other = (Other)(object)this;
                    num = 4;
                    num = -1640531527 + other.item + ((num << 6) + (num >> 2));
                    return num;
                }
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the comparer overload with F#'s generic equality comparer, so both
            // hash entry points give the same number for a value.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Two values are equal when their tags match and, for Other, when their items match too.
        /// comp is never used because the only payload is an int.
        /// </summary>
        public bool Equals(AutoAttenuationOverride obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        if (Tag == 4)
                        {
                            Other other = (Other)(object)this;
                            Other other2 = (Other)(object)obj;
                            return other.item == other2.item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null obj or one of another type yields false rather than throwing, unlike
        /// CompareTo(object), which casts.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            AutoAttenuationOverride autoAttenuationOverride = obj as AutoAttenuationOverride;
            if (autoAttenuationOverride != null)
            {
                return Equals(autoAttenuationOverride, comp);
            }
            return false;
        }

        /// <summary>
        /// Uses the same tag-then-item rule as the comparer overload, so both Equals paths agree
        /// with GetHashCode: equal values have equal tags and items, and so equal hashes.
        /// </summary>
        public bool Equals(AutoAttenuationOverride obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        if (Tag == 4)
                        {
                            Other other = (Other)(object)this;
                            Other other2 = (Other)(object)obj;
                            return other.item == other2.item;
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// An argument of another type or null returns false; otherwise the typed overload decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            AutoAttenuationOverride autoAttenuationOverride = obj as AutoAttenuationOverride;
            if (autoAttenuationOverride != null)
            {
                return Equals(autoAttenuationOverride);
            }
            return false;
        }

        /// <summary>
        /// Case 4 of the union, carrying one int. Its constructor passes 4 to the base, so the base
        /// class's tag checks, casts and hash all recognise it as Other.
        /// </summary>
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(OtherDebugView))]
        [Serializable]
        public class Other : AutoAttenuationOverride
        {
            /// <summary>
            /// The payload, read by Item and used directly by the base class in comparison,
            /// equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AutoAttenuationOverride))]
            [DebuggerNonUserCode]
            internal Other(int item)
                : base(4)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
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
        /// Named by the DebuggerTypeProxy on Other, so a debugger shows Item in place of the hidden
        /// item field.
        /// </summary>
        [SpecialName]
        internal class OtherDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Other _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AutoAttenuationOverride))]
            [DebuggerNonUserCode]
            public OtherDebugView(Other obj)
            {
                _obj = obj;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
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

    // ---------------------------------------------------
    // AutoAttenuationConfig type

    public sealed partial class AutoAttenuationConfig : IEquatable<AutoAttenuationConfig>, System.Collections.IStructuralEquatable, IComparable<AutoAttenuationConfig>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Folds the four fields into one int in a fixed order: upper threshold, upper target,
        /// lower threshold, lower target. Each step adds the constant, the field and a shifted copy
        /// of the running value, so reordering the steps changes the hash. First step with
        /// _upperThreshold = 10: num is 0, so num becomes -1640531527 + 10 + 0 = -1640531517.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + _upperThreshold + ((num << 6) + (num >> 2));
                num = -1640531527 + _upperTarget + ((num << 6) + (num >> 2));
                num = -1640531527 + _lowerThreshold + ((num << 6) + (num >> 2));
                num = -1640531527 + _lowerTarget + ((num << 6) + (num >> 2));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the four fields with ==, starting with the lower target, then the lower
        /// threshold, the upper target and the upper threshold. The first mismatch returns false,
        /// and comp is not used.
        /// </summary>
        public bool Equals(AutoAttenuationConfig obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_lowerTarget == obj._lowerTarget)
                    {
                        if (_lowerThreshold == obj._lowerThreshold)
                        {
                            if (_upperTarget == obj._upperTarget)
                            {
                                return _upperThreshold == obj._upperThreshold;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null obj or one of another type yields false; otherwise the comparison is left to the
        /// typed overload.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            AutoAttenuationConfig autoAttenuationConfig = obj as AutoAttenuationConfig;
            if (autoAttenuationConfig != null)
            {
                return Equals(autoAttenuationConfig, comp);
            }
            return false;
        }

        /// <summary>
        /// Applies the same four-field check as the comparer overload, so equal configurations also
        /// produce equal hashes from GetHashCode.
        /// </summary>
        public bool Equals(AutoAttenuationConfig obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_lowerTarget == obj._lowerTarget)
                    {
                        if (_lowerThreshold == obj._lowerThreshold)
                        {
                            if (_upperTarget == obj._upperTarget)
                            {
                                return _upperThreshold == obj._upperThreshold;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        public sealed override bool Equals(object obj)
        {
            AutoAttenuationConfig autoAttenuationConfig = obj as AutoAttenuationConfig;
            if (autoAttenuationConfig != null)
            {
                return Equals(autoAttenuationConfig);
            }
            return false;
        }
    }

    // ---------------------------------------------------
    // TemperatureResult type
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class TemperatureResult : IEquatable<TemperatureResult>, System.Collections.IStructuralEquatable, IComparable<TemperatureResult>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Backs target; it is the first key in ordering, equality and the second step of hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _target;

        /// <summary>
        /// Backs rampRate; ordering consults it only when the two targets are equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _rampRate;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double target
        {
            [DebuggerNonUserCode]
            get
            {
                return _target;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double rampRate
        {
            [DebuggerNonUserCode]
            get
            {
                return _rampRate;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TemperatureResult))]
        public TemperatureResult(double target, double rampRate)
        {
            _target = target;
            _rampRate = rampRate;
        }

        public override string ToString()
        {
            // Formats the record with F# structured %A printing, listing both fields by name.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TemperatureResult, string>, Unit, string, string, TemperatureResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by target, then by rampRate. Targets 20.0 and 25.0 give -1 without looking at the
        /// ramp rates; equal targets with ramp rates 1.5 and 0.5 give 1. A null argument sorts
        /// first and returns 1.
        /// </summary>
        public int CompareTo(TemperatureResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    double n = _target;
                    double n2 = obj._target;
                    if (n < n2)
                    {
                        num = -1;
                    }
                    else if (n > n2)
                    {
                        num = 1;
                    }
                    else if (n == n2)
                    {
                        num = 0;
                    }
                    else
                    {
                        // Reached only when none of <, > or == holds, which for doubles means at
                        // least one target is NaN; F#'s generic comparison then decides the order.
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, n, n2);
                    }

                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    n = _rampRate;
                    n2 = obj._rampRate;
                    if (n < n2)
                    {
                        return -1;
                    }
                    if (n > n2)
                    {
                        return 1;
                    }
                    if (n == n2)
                    {
                        return 0;
                    }
                    // Reached only when a ramp rate is NaN. The same generic comparison settles
                    // the ordering, as it does for the target.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, n, n2);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((TemperatureResult)obj);
        }

        /// <summary>
        /// Gives the same ordering as the typed overload, but hands the supplied comparer to the
        /// NaN case. An obj that is not a TemperatureResult throws InvalidCastException on the
        /// cast.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            TemperatureResult temperatureResult = (TemperatureResult)obj;
            if (this != null)
            {
                if ((TemperatureResult)obj != null)
                {
                    int num;
                    double n = _target;
                    double n2 = temperatureResult._target;
                    if (n < n2)
                    {
                        num = -1;
                    }
                    else if (n > n2)
                    {
                        num = 1;
                    }
                    else if (n == n2)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, n, n2);
                    }

                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    n = _rampRate;
                    n2 = temperatureResult._rampRate;
                    if (n < n2)
                    {
                        return -1;
                    }
                    if (n > n2)
                    {
                        return 1;
                    }
                    if (n == n2)
                    {
                        return 0;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, n, n2);
                }
                return 1;
            }
            if ((TemperatureResult)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashes rampRate first, then target, each through F#'s generic hash with comp. The
        /// results are combined with the same shift-and-add step the other types use.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _rampRate) + ((num << 6) + (num >> 2));
                num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _target) + ((num << 6) + (num >> 2));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so this hash matches GetHashCode(IEqualityComparer)
        /// called with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain ==, so a NaN in either field makes two values unequal here, even two values
        /// built from the same NaN. comp is not used.
        /// </summary>
        public bool Equals(TemperatureResult obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (_target == obj._target)
                    {
                        return _rampRate == obj._rampRate;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null obj or one of another type yields false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            TemperatureResult temperatureResult = obj as TemperatureResult;
            if (temperatureResult != null)
            {
                return Equals(temperatureResult, comp);
            }
            return false;
        }

        /// <summary>
        /// Unlike the comparer overload, this treats two NaNs as equal. For targets NaN and NaN, ==
        /// fails, num != num holds, and !(num2 == num2) is true, so the check moves on to rampRate.
        /// The ramp rates then go through the same test.
        /// </summary>
        public bool Equals(TemperatureResult obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    double num = _target;
                    double num2 = obj._target;
                    if ((num == num2) ? true : ((num != num) ? !(num2 == num2) : false))
                    {
                        num = _rampRate;
                        num2 = obj._rampRate;
                        if (num == num2)
                        {
                            return true;
                        }
                        if (num != num)
                        {
                            return !(num2 == num2);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// A null argument or one of another type returns false; otherwise the NaN-tolerant typed
        /// overload decides.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            TemperatureResult temperatureResult = obj as TemperatureResult;
            if (temperatureResult != null)
            {
                return Equals(temperatureResult);
            }
            return false;
        }
    }

    // ---------------------------------------------------
    // TempCtrlInfo type

    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed partial class TempCtrlInfo : IEquatable<TempCtrlInfo>, System.Collections.IStructuralEquatable, IComparable<TempCtrlInfo>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// efm backs targetSetPoint, efn backs rampRate and efo backs minTemp, matching
        /// CompilationMapping field positions 0, 1 and 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double efm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double efn;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double efo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double efp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double efq;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double targetSetPoint
        {
            [DebuggerNonUserCode]
            get
            {
                return efm;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double rampRate
        {
            [DebuggerNonUserCode]
            get
            {
                return efn;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double minTemp
        {
            [DebuggerNonUserCode]
            get
            {
                return efo;
            }
        }
    }
}
