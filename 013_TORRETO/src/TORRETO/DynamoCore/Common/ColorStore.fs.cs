/*
 * Defines the immutable color records of the ColorStore module and exposes one default scheme.
 * ColorRGB holds three integer channels. ThemeColor, WellSelectionColor and WellDataQualityColor
 * group nine, eight and four ColorRGB values. ColorScheme ties an integer id and a name to one of
 * each group. Every type tests equality, orders and hashes its fields in declaration order, and
 * the outer records hand each nested step to the inner record's matching method, so comparing two
 * schemes ends, apart from the name, in integer comparisons of ColorRGB channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Reflection;

namespace TORRETO.DynamoCore.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ColorStore
    {
        /// <summary>
        /// The default scheme every caller reads through this module-level value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static ColorScheme defaultColorStore
        {
            get
            {
                // The getter only reads DefaultColorStore from the module's startup class. It
                // builds no scheme itself, so the colors seen here are whatever that member holds.
                return StartupCode.DynamoCore.Common.ColorStore.DefaultColorStore;
            }
        }

        /// <summary>
        /// An F# record for one color as three ints. The constructor stores them unchanged with no
        /// clamping, so any range such as 0 to 255 is up to the caller. Equality, ordering and
        /// hashing use only the three channel values, never the reference, so two separately built
        /// ColorRGB values with equal channels are interchangeable as dictionary keys or sort
        /// entries.
        /// </summary>
        [Serializable]
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ColorRGB : IEquatable<ColorRGB>, IStructuralEquatable, IComparable<ColorRGB>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The backing fields are internal and hidden from the debugger, and the public
            /// properties only read them. Code outside this assembly therefore cannot change a
            /// ColorRGB once it is built, and that is what keeps its hash stable while it sits in a
            /// hash set or dictionary.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _red;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _green;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _blue;

            /// <summary>
            /// Field index 0 in the record mapping. F# reflection and the %A printer read these
            /// indexes to list the fields as red, green, blue.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int red
            {
                get
                {
                    return _red;
                }
            }

            /// <summary>
            /// Field index 1: the green channel, compared second in every ordering method.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int green
            {
                get
                {
                    return _green;
                }
            }

            /// <summary>
            /// Field index 2: the blue channel, the last tie-breaker in ordering and the first
            /// value folded into the hash.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int blue
            {
                get
                {
                    return _blue;
                }
            }

            /// <summary>
            /// Stores the three channels exactly as passed. Negative or out-of-range values are
            /// kept and take part in equality and ordering like any other int.
            /// </summary>
            public ColorRGB(int red, int green, int blue)
            {
                this._red = red;
                this._green = green;
                this._blue = blue;
            }

            /// <summary>
            /// Renders the record through F#'s structured %+A formatting, which names each field,
            /// so the output is a readable record listing rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ColorRGB, string>>((PrintfFormat<FSharpFunc<ColorRGB, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ColorRGB, string>, Unit, string, string, ColorRGB>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders colors lexicographically by red, then green, then blue. For (10, 200, 0)
            /// against (10, 50, 255), red ties, green gives 200 &gt; 50, so the result is 1 and
            /// blue is never read. Results are always -1, 0 or 1.
            /// </summary>
            public int CompareTo(ColorRGB obj)
            {
                // Null receiver branch: two nulls tie and a null sorts before any non-null color.
                if (this == null)
                {
                    return ((object)obj == null) ? 0 : (-1);
                }
                if ((object)obj != null)
                {
                    // Each channel step computes (left > right) minus (left < right) rather than
                    // left minus right. Subtraction could overflow for extreme ints, for example
                    // int.MinValue minus 1, and flip the sign. This form only ever yields -1, 0 or
                    // 1. For 3 against 7: 0 - 1 = -1.
                    int left = _red;
                    int right = obj._red;
                    int result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                    // Any nonzero result decides the order at once; only a tie on red lets the
                    // comparison go on to green.
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // Green breaks a red tie, using the same overflow-free sign formula.
                    left = _green;
                    right = obj._green;
                    result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // Blue is the final tie-breaker, so its result is returned directly, and 0
                    // here means all three channels are equal.
                    left = _blue;
                    right = obj._blue;
                    return ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                }
                // A null argument sorts before this color, so a non-null receiver compares as
                // greater.
                return 1;
            }

            /// <summary>
            /// Non-generic entry point for sorting untyped collections. The cast throws
            /// InvalidCastException for any object that is not a ColorRGB. Null casts cleanly and
            /// falls into the null-argument branch, giving 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ColorRGB)obj);
            }

            /// <summary>
            /// The structural overload that the outer records call for each nested color. The
            /// comparer argument is never used, because ints need no custom comparer, so the result
            /// always matches the typed overload. The cast runs before any null test, so a foreign
            /// type throws even when the receiver is null.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ColorRGB other = (ColorRGB)obj;
                if (this != null)
                {
                    // A null right-hand color compares as smaller, so when an outer record
                    // compares its fields, a null field on the other side makes this side sort
                    // greater.
                    if ((ColorRGB)obj != null)
                    {
                        int left = _red;
                        int right = other._red;
                        int result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _green;
                        right = other._green;
                        result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _blue;
                        right = other._blue;
                        return ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
                    }
                    return 1;
                }
                // Reached only for a null receiver: it is less than a non-null color and equal to
                // null.
                if ((ColorRGB)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the channels into one int in reverse order, blue, then green, then red. Each
            /// step adds a fixed constant, the channel, and a mix of the previous hash shifted left
            /// by 6 and right by 2. The comparer argument is unused. The arithmetic relies on
            /// wrap-around, as in C#'s default unchecked context.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    // The hash starts at 0, so both shifts contribute 0 here. For blue = 5 this
                    // step leaves the constant plus 5, and only the green and red steps begin
                    // mixing in shifted values.
                    hash = -1640531527 + (_blue + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_green + ((hash << 6) + (hash >> 2)));
                    // Red goes in last, so it is the channel least scrambled by the shifts. Any
                    // two colors with equal channels still get equal hashes, which keeps the hash
                    // consistent with Equals.
                    return -1640531527 + (_red + ((hash << 6) + (hash >> 2)));
                }
                // A null receiver hashes to 0.
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer so the hash lines up with the structural
            /// overload that the outer records call. Since the comparer is ignored, every comparer
            /// gives the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The structural overload that the outer records call for each nested color. The `as`
            /// test makes any non-ColorRGB argument, including null, unequal. The comparer is
            /// unused because the channels are ints compared with ==.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ColorRGB other = obj as ColorRGB;
                    if (other != null)
                    {
                        // The checks short-circuit: a red mismatch returns false without reading
                        // green or blue.
                        if (_red == other._red)
                        {
                            if (_green == other._green)
                            {
                                return _blue == other._blue;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                // Null receiver branch: it is equal only to a null argument.
                return !(obj != null);
            }

            /// <summary>
            /// Typed equality: true only when all three channels match in turn. A null argument
            /// gives false for a non-null receiver.
            /// </summary>
            public bool Equals(ColorRGB obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_red == obj._red)
                        {
                            if (_green == obj._green)
                            {
                                return _blue == obj._blue;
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
            /// The override first filters out null and other types with `as`, so Equals(object)
            /// never throws and only reaches the typed comparison for another ColorRGB.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ColorRGB other = obj as ColorRGB;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// A record of nine ColorRGB values for general interface roles. References are stored as
        /// given, so one ColorRGB can fill several slots. The ordering, hashing and typed equality
        /// methods call a method on each of this instance's nine fields, so they need all nine to
        /// be non-null.
        /// </summary>
        [Serializable]
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ThemeColor : IEquatable<ThemeColor>, IStructuralEquatable, IComparable<ThemeColor>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The nine backing fields are internal and debugger-hidden, like those of ColorRGB,
            /// and only getters expose them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _background;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _card;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _selection;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _banner;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _text;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _errorText;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _warningText;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _topToolbar;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _secondaryText;

            /// <summary>
            /// Field index 0: background, the first field compared in ordering and equality and the
            /// last folded into the hash.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public ColorRGB background
            {
                get
                {
                    return _background;
                }
            }

            /// <summary>
            /// Field index 1: card, compared second.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public ColorRGB card
            {
                get
                {
                    return _card;
                }
            }

            /// <summary>
            /// Field index 2: selection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public ColorRGB selection
            {
                get
                {
                    return _selection;
                }
            }

            /// <summary>
            /// Field index 3: banner.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public ColorRGB banner
            {
                get
                {
                    return _banner;
                }
            }

            /// <summary>
            /// Field index 4: text, the middle of the nine comparison steps.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public ColorRGB text
            {
                get
                {
                    return _text;
                }
            }

            /// <summary>
            /// Field index 5: errorText.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public ColorRGB errorText
            {
                get
                {
                    return _errorText;
                }
            }

            /// <summary>
            /// Field index 6: warningText.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public ColorRGB warningText
            {
                get
                {
                    return _warningText;
                }
            }

            /// <summary>
            /// Field index 7: topToolbar.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public ColorRGB topToolbar
            {
                get
                {
                    return _topToolbar;
                }
            }

            /// <summary>
            /// Field index 8: secondaryText, the final tie-breaker in ordering and the first value
            /// folded into the hash.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public ColorRGB secondaryText
            {
                get
                {
                    return _secondaryText;
                }
            }

            /// <summary>
            /// The nine parameters must be passed in declaration order. Since every one is a
            /// ColorRGB, swapping two compiles without complaint and silently assigns a color to
            /// the wrong role.
            /// </summary>
            public ThemeColor(ColorRGB background, ColorRGB card, ColorRGB selection, ColorRGB banner, ColorRGB text, ColorRGB errorText, ColorRGB warningText, ColorRGB topToolbar, ColorRGB secondaryText)
            {
                this._background = background;
                this._card = card;
                this._selection = selection;
                this._banner = banner;
                this._text = text;
                this._errorText = errorText;
                this._warningText = warningText;
                this._topToolbar = topToolbar;
                this._secondaryText = secondaryText;
            }

            /// <summary>
            /// The %+A output nests each ColorRGB's own field listing under its role name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ThemeColor, string>>((PrintfFormat<FSharpFunc<ThemeColor, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ThemeColor, string>, Unit, string, string, ThemeColor>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders themes lexicographically across the nine colors in declaration order,
            /// starting with background. Each step defers to ColorRGB's red, green, blue ordering.
            /// For example, two themes that differ only in secondaryText are decided by that last
            /// field, while a difference in background settles the result before card is read.
            /// </summary>
            public int CompareTo(ThemeColor obj)
            {
                if (this == null)
                {
                    return ((object)obj == null) ? 0 : (-1);
                }
                if ((object)obj != null)
                {
                    // F#'s generic comparer is fetched again before each field and passed down,
                    // but the ColorRGB overload ignores it, so it does not affect the result.
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    ColorRGB left = _background;
                    ColorRGB right = obj._background;
                    // The call is made on this side's field, so a null field here throws, while a
                    // null field on the other side makes this call return 1.
                    int result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // Card breaks a background tie.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _card;
                    right = obj._card;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _selection;
                    right = obj._selection;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _banner;
                    right = obj._banner;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // Text is the fifth step, reached only when background, card, selection and
                    // banner all tie.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _text;
                    right = obj._text;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _errorText;
                    right = obj._errorText;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _warningText;
                    right = obj._warningText;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _topToolbar;
                    right = obj._topToolbar;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // The last field's result is returned as is, so 0 here means all nine colors
                    // are equal.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _secondaryText;
                    right = obj._secondaryText;
                    return left.CompareTo((object)right, genericComparer);
                }
                // A null argument sorts before this theme.
                return 1;
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-ThemeColor, and null is passed
            /// through to give 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ThemeColor)obj);
            }

            /// <summary>
            /// The structural overload used when a ColorScheme compares its theme. Unlike the typed
            /// overload, it forwards the caller's comparer to each ColorRGB step, though ColorRGB
            /// ignores it, so the order is the same.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ThemeColor other = (ThemeColor)obj;
                if (this != null)
                {
                    // The same nine-step walk as the typed overload, starting at background.
                    if ((ThemeColor)obj != null)
                    {
                        ColorRGB left = _background;
                        ColorRGB right = other._background;
                        int result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _card;
                        right = other._card;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _selection;
                        right = other._selection;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _banner;
                        right = other._banner;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _text;
                        right = other._text;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _errorText;
                        right = other._errorText;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _warningText;
                        right = other._warningText;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _topToolbar;
                        right = other._topToolbar;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _secondaryText;
                        right = other._secondaryText;
                        return left.CompareTo((object)right, comp);
                    }
                    // A null other theme sorts lower.
                    return 1;
                }
                // Null receiver branch: below any non-null theme and equal to null.
                if ((ThemeColor)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the nine nested hashes in reverse declaration order, secondaryText first and
            /// background last, using the same constant-plus-shift mixing as ColorRGB. The comparer
            /// is passed to each nested hash, where it is ignored. Each field is called directly,
            /// so a null field throws.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    // The first step starts from 0, so it contributes only the constant plus
                    // secondaryText's hash.
                    hash = -1640531527 + (_secondaryText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_topToolbar.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_warningText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_errorText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_text.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_banner.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_selection.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_card.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    // Background is folded last, so it is mixed least by later shifts.
                    return -1640531527 + (_background.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, keeping the result equal to the structural
            /// overload for any comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The structural overload used by ColorScheme. Each role is compared with ColorRGB's
            /// structural Equals, and the chain stops at the first mismatch. A null field on the
            /// other side makes that step false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ThemeColor other = obj as ThemeColor;
                    if (other != null)
                    {
                        ColorRGB left = _background;
                        ColorRGB right = other._background;
                        if (left.Equals((object)right, comp))
                        {
                            left = _card;
                            right = other._card;
                            if (left.Equals((object)right, comp))
                            {
                                left = _selection;
                                right = other._selection;
                                if (left.Equals((object)right, comp))
                                {
                                    left = _banner;
                                    right = other._banner;
                                    if (left.Equals((object)right, comp))
                                    {
                                        left = _text;
                                        right = other._text;
                                        if (left.Equals((object)right, comp))
                                        {
                                            left = _errorText;
                                            right = other._errorText;
                                            if (left.Equals((object)right, comp))
                                            {
                                                left = _warningText;
                                                right = other._warningText;
                                                if (left.Equals((object)right, comp))
                                                {
                                                    left = _topToolbar;
                                                    right = other._topToolbar;
                                                    if (left.Equals((object)right, comp))
                                                    {
                                                        left = _secondaryText;
                                                        right = other._secondaryText;
                                                        return left.Equals((object)right, comp);
                                                    }
                                                    return false;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                // Null receiver branch: equal only to null.
                return !(obj != null);
            }

            /// <summary>
            /// Typed equality over the same nine roles, in the same order, through ColorRGB's typed
            /// Equals. It gives the same answer as the structural overload because ColorRGB ignores
            /// the comparer.
            /// </summary>
            public bool Equals(ThemeColor obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_background.Equals(obj._background))
                        {
                            if (_card.Equals(obj._card))
                            {
                                if (_selection.Equals(obj._selection))
                                {
                                    if (_banner.Equals(obj._banner))
                                    {
                                        if (_text.Equals(obj._text))
                                        {
                                            if (_errorText.Equals(obj._errorText))
                                            {
                                                if (_warningText.Equals(obj._warningText))
                                                {
                                                    if (_topToolbar.Equals(obj._topToolbar))
                                                    {
                                                        return _secondaryText.Equals(obj._secondaryText);
                                                    }
                                                    return false;
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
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
            /// Null and other types are rejected by the `as` test before any field is read.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ThemeColor other = obj as ThemeColor;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// A record of eight ColorRGB values for well states: blank, selected, two progress states
        /// and four result states. The ordering, hashing and typed equality methods call methods on
        /// each of this instance's eight fields, so they need all eight to be non-null.
        /// </summary>
        [Serializable]
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WellSelectionColor : IEquatable<WellSelectionColor>, IStructuralEquatable, IComparable<WellSelectionColor>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal, debugger-hidden backing fields, read only through the getters.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _blank;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _selected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _progressCollected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _progressCollecting;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _resultsSelected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _resultsMax;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _resultsMin;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _resultsInvalid;

            /// <summary>
            /// Field index 0: blank, the first field compared and the last hashed.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public ColorRGB blank
            {
                get
                {
                    return _blank;
                }
            }

            /// <summary>
            /// Field index 1: selected.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public ColorRGB selected
            {
                get
                {
                    return _selected;
                }
            }

            /// <summary>
            /// Field index 2: progressCollected.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public ColorRGB progressCollected
            {
                get
                {
                    return _progressCollected;
                }
            }

            /// <summary>
            /// Field index 3: progressCollecting.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public ColorRGB progressCollecting
            {
                get
                {
                    return _progressCollecting;
                }
            }

            /// <summary>
            /// Field index 4: resultsSelected.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public ColorRGB resultsSelected
            {
                get
                {
                    return _resultsSelected;
                }
            }

            /// <summary>
            /// Field index 5: resultsMax.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public ColorRGB resultsMax
            {
                get
                {
                    return _resultsMax;
                }
            }

            /// <summary>
            /// Field index 6: resultsMin.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public ColorRGB resultsMin
            {
                get
                {
                    return _resultsMin;
                }
            }

            /// <summary>
            /// Field index 7: resultsInvalid, the last tie-breaker and the first value hashed.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public ColorRGB resultsInvalid
            {
                get
                {
                    return _resultsInvalid;
                }
            }

            /// <summary>
            /// The eight parameters share one type, so their order alone decides which role each
            /// color fills.
            /// </summary>
            public WellSelectionColor(ColorRGB blank, ColorRGB selected, ColorRGB progressCollected, ColorRGB progressCollecting, ColorRGB resultsSelected, ColorRGB resultsMax, ColorRGB resultsMin, ColorRGB resultsInvalid)
            {
                this._blank = blank;
                this._selected = selected;
                this._progressCollected = progressCollected;
                this._progressCollecting = progressCollecting;
                this._resultsSelected = resultsSelected;
                this._resultsMax = resultsMax;
                this._resultsMin = resultsMin;
                this._resultsInvalid = resultsInvalid;
            }

            /// <summary>
            /// The %+A output lists all eight roles with their nested channel values.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellSelectionColor, string>>((PrintfFormat<FSharpFunc<WellSelectionColor, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<WellSelectionColor, string>, Unit, string, string, WellSelectionColor>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically over the eight roles in declaration order. Two records with
            /// the same blank and selected colors but different progressCollected colors are
            /// decided at the third step. The fetched comparer is passed to ColorRGB, which ignores
            /// it.
            /// </summary>
            public int CompareTo(WellSelectionColor obj)
            {
                if (this == null)
                {
                    return ((object)obj == null) ? 0 : (-1);
                }
                if ((object)obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // A null blank on this side throws, while a null blank on the other side gives
                    // 1.
                    ColorRGB left = _blank;
                    ColorRGB right = obj._blank;
                    int result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _selected;
                    right = obj._selected;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _progressCollected;
                    right = obj._progressCollected;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _progressCollecting;
                    right = obj._progressCollecting;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _resultsSelected;
                    right = obj._resultsSelected;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _resultsMax;
                    right = obj._resultsMax;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _resultsMin;
                    right = obj._resultsMin;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _resultsInvalid;
                    right = obj._resultsInvalid;
                    // Returns the last step directly: 0 means all eight roles match.
                    return left.CompareTo((object)right, genericComparer);
                }
                // A null argument sorts lower.
                return 1;
            }

            /// <summary>
            /// Throws InvalidCastException for a foreign type. Null gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WellSelectionColor)obj);
            }

            /// <summary>
            /// The structural overload that ColorScheme calls. It forwards its comparer to each
            /// role, to the same effect as the typed overload.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WellSelectionColor other = (WellSelectionColor)obj;
                if (this != null)
                {
                    if ((WellSelectionColor)obj != null)
                    {
                        ColorRGB left = _blank;
                        ColorRGB right = other._blank;
                        int result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _selected;
                        right = other._selected;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _progressCollected;
                        right = other._progressCollected;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _progressCollecting;
                        right = other._progressCollecting;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _resultsSelected;
                        right = other._resultsSelected;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _resultsMax;
                        right = other._resultsMax;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _resultsMin;
                        right = other._resultsMin;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _resultsInvalid;
                        right = other._resultsInvalid;
                        return left.CompareTo((object)right, comp);
                    }
                    // A null other record sorts lower.
                    return 1;
                }
                // Null receiver branch: less than non-null, equal to null.
                if ((WellSelectionColor)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Hashes the eight roles in reverse order, resultsInvalid first and blank last, with
            /// the shared constant-plus-shift mix. Equal records always get equal hashes because
            /// every role's hash depends only on its channels.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (_resultsInvalid.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_resultsMin.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_resultsMax.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_resultsSelected.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_progressCollecting.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_progressCollected.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_selected.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return -1640531527 + (_blank.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Any comparer gives the same hash, since none of the nested hashes use it.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality across the eight roles. It stops at the first mismatch, and a
            /// null role on the other side makes that step false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    WellSelectionColor other = obj as WellSelectionColor;
                    if (other != null)
                    {
                        ColorRGB left = _blank;
                        ColorRGB right = other._blank;
                        if (left.Equals((object)right, comp))
                        {
                            left = _selected;
                            right = other._selected;
                            if (left.Equals((object)right, comp))
                            {
                                left = _progressCollected;
                                right = other._progressCollected;
                                if (left.Equals((object)right, comp))
                                {
                                    left = _progressCollecting;
                                    right = other._progressCollecting;
                                    if (left.Equals((object)right, comp))
                                    {
                                        left = _resultsSelected;
                                        right = other._resultsSelected;
                                        if (left.Equals((object)right, comp))
                                        {
                                            left = _resultsMax;
                                            right = other._resultsMax;
                                            if (left.Equals((object)right, comp))
                                            {
                                                left = _resultsMin;
                                                right = other._resultsMin;
                                                if (left.Equals((object)right, comp))
                                                {
                                                    left = _resultsInvalid;
                                                    right = other._resultsInvalid;
                                                    return left.Equals((object)right, comp);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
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
            /// Typed equality through each role's typed ColorRGB Equals, in the same order as the
            /// structural overload.
            /// </summary>
            public bool Equals(WellSelectionColor obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_blank.Equals(obj._blank))
                        {
                            if (_selected.Equals(obj._selected))
                            {
                                if (_progressCollected.Equals(obj._progressCollected))
                                {
                                    if (_progressCollecting.Equals(obj._progressCollecting))
                                    {
                                        if (_resultsSelected.Equals(obj._resultsSelected))
                                        {
                                            if (_resultsMax.Equals(obj._resultsMax))
                                            {
                                                if (_resultsMin.Equals(obj._resultsMin))
                                                {
                                                    return _resultsInvalid.Equals(obj._resultsInvalid);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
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
            /// Null and other types return false without reaching the typed check.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WellSelectionColor other = obj as WellSelectionColor;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// A record of four ColorRGB values for data-quality levels: good, caution, error and
        /// unknown. The ordering, hashing and typed equality methods call methods on each of this
        /// instance's four fields, so they need all four to be non-null.
        /// </summary>
        [Serializable]
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WellDataQualityColor : IEquatable<WellDataQualityColor>, IStructuralEquatable, IComparable<WellDataQualityColor>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal, debugger-hidden backing fields with getter-only access.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _good;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _caution;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _error;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ColorRGB _unknown;

            /// <summary>
            /// Field index 0: good, compared first.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public ColorRGB good
            {
                get
                {
                    return _good;
                }
            }

            /// <summary>
            /// Field index 1: caution.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public ColorRGB caution
            {
                get
                {
                    return _caution;
                }
            }

            /// <summary>
            /// Field index 2: error.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public ColorRGB error
            {
                get
                {
                    return _error;
                }
            }

            /// <summary>
            /// Field index 3: unknown, the last tie-breaker and the first value hashed.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public ColorRGB unknown
            {
                get
                {
                    return _unknown;
                }
            }

            /// <summary>
            /// Stores the four levels in parameter order. Because all share one type, swapping
            /// arguments changes meaning without a type error.
            /// </summary>
            public WellDataQualityColor(ColorRGB good, ColorRGB caution, ColorRGB error, ColorRGB unknown)
            {
                this._good = good;
                this._caution = caution;
                this._error = error;
                this._unknown = unknown;
            }

            /// <summary>
            /// The %+A output lists the four levels by name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellDataQualityColor, string>>((PrintfFormat<FSharpFunc<WellDataQualityColor, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<WellDataQualityColor, string>, Unit, string, string, WellDataQualityColor>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by good, caution, error, unknown. For example, two records that differ only
            /// in error are decided at the third step, and unknown is then never compared.
            /// </summary>
            public int CompareTo(WellDataQualityColor obj)
            {
                if (this == null)
                {
                    return ((object)obj == null) ? 0 : (-1);
                }
                if ((object)obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    ColorRGB left = _good;
                    ColorRGB right = obj._good;
                    int result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _caution;
                    right = obj._caution;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _error;
                    right = obj._error;
                    result = left.CompareTo((object)right, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = _unknown;
                    right = obj._unknown;
                    // The final level's result is returned directly.
                    return left.CompareTo((object)right, genericComparer);
                }
                // A null argument sorts lower.
                return 1;
            }

            /// <summary>
            /// Throws InvalidCastException for a foreign type. Null gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WellDataQualityColor)obj);
            }

            /// <summary>
            /// The structural overload that ColorScheme calls last in its own ordering. It forwards
            /// the comparer unchanged.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WellDataQualityColor other = (WellDataQualityColor)obj;
                if (this != null)
                {
                    if ((WellDataQualityColor)obj != null)
                    {
                        ColorRGB left = _good;
                        ColorRGB right = other._good;
                        int result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _caution;
                        right = other._caution;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _error;
                        right = other._error;
                        result = left.CompareTo((object)right, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        left = _unknown;
                        right = other._unknown;
                        return left.CompareTo((object)right, comp);
                    }
                    return 1;
                }
                // Null receiver branch: below a non-null record and equal to null.
                if ((WellDataQualityColor)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Hashes unknown, error, caution, then good, mixing each with the previous value by
            /// the shared shift-and-add step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (_unknown.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_error.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_caution.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return -1640531527 + (_good.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Any comparer yields the same hash.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality over the four levels. It stops at the first mismatch, and a null
            /// level on the other side is unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    WellDataQualityColor other = obj as WellDataQualityColor;
                    if (other != null)
                    {
                        ColorRGB left = _good;
                        ColorRGB right = other._good;
                        if (left.Equals((object)right, comp))
                        {
                            left = _caution;
                            right = other._caution;
                            if (left.Equals((object)right, comp))
                            {
                                left = _error;
                                right = other._error;
                                if (left.Equals((object)right, comp))
                                {
                                    left = _unknown;
                                    right = other._unknown;
                                    return left.Equals((object)right, comp);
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
            /// Typed equality over the same four levels in order.
            /// </summary>
            public bool Equals(WellDataQualityColor obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_good.Equals(obj._good))
                        {
                            if (_caution.Equals(obj._caution))
                            {
                                if (_error.Equals(obj._error))
                                {
                                    return _unknown.Equals(obj._unknown);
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
            /// Rejects null and other types before comparing fields.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WellDataQualityColor other = obj as WellDataQualityColor;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// The full scheme: an integer id, a name, and one record from each color group. The id and
        /// name take part in equality, ordering and hashing, so two schemes with identical colors
        /// but different ids are distinct keys.
        /// </summary>
        [Serializable]
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ColorScheme : IEquatable<ColorScheme>, IStructuralEquatable, IComparable<ColorScheme>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The id is compared first in ordering and folded last into the hash.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _id;

            /// <summary>
            /// The name may be null: the hash treats null as 0, ordinal comparison sorts null
            /// first, and string.Equals treats two nulls as equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;

            /// <summary>
            /// The three group fields are dereferenced by the ordering, hashing and typed equality
            /// methods, so those need them non-null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ThemeColor _themeColors;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WellSelectionColor _wellSelectionColors;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WellDataQualityColor _wellDataQualityColors;

            /// <summary>
            /// Field index 0: the id.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int Id
            {
                get
                {
                    return _id;
                }
            }

            /// <summary>
            /// Field index 1: the name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name
            {
                get
                {
                    return _name;
                }
            }

            /// <summary>
            /// Field index 2: the theme colors, compared after the id and name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public ThemeColor themeColors
            {
                get
                {
                    return _themeColors;
                }
            }

            /// <summary>
            /// Field index 3: the well-selection colors.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public WellSelectionColor wellSelectionColors
            {
                get
                {
                    return _wellSelectionColors;
                }
            }

            /// <summary>
            /// Field index 4: the data-quality colors, the final tie-breaker.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public WellDataQualityColor wellDataQualityColors
            {
                get
                {
                    return _wellDataQualityColors;
                }
            }

            /// <summary>
            /// Stores all five values as given. The group records are kept by reference, so schemes
            /// built from the same group instances share them, which is harmless since the groups
            /// expose only getters.
            /// </summary>
            public ColorScheme(int id, string name, ThemeColor themeColors, WellSelectionColor wellSelectionColors, WellDataQualityColor wellDataQualityColors)
            {
                this._id = id;
                this._name = name;
                this._themeColors = themeColors;
                this._wellSelectionColors = wellSelectionColors;
                this._wellDataQualityColors = wellDataQualityColors;
            }

            /// <summary>
            /// The %+A output nests all three color groups, so it can be long.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ColorScheme, string>>((PrintfFormat<FSharpFunc<ColorScheme, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ColorScheme, string>, Unit, string, string, ColorScheme>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders schemes by id first, then name, then theme, selection and quality colors.
            /// With ids 2 and 3 the result is -1 whatever the names or colors. Colors are reached
            /// only when both id and name tie.
            /// </summary>
            public int CompareTo(ColorScheme obj)
            {
                if (this == null)
                {
                    return ((object)obj == null) ? 0 : (-1);
                }
                if ((object)obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    int leftId = _id;
                    int rightId = obj._id;
                    // The same overflow-free sign formula as ColorRGB, so the id step yields only
                    // -1, 0 or 1.
                    int result = ((leftId > rightId) ? 1 : 0) - ((leftId < rightId) ? 1 : 0);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    // The comparer is fetched again here but not used for the name, which is
                    // compared ordinally instead.
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // An ordinal, case-sensitive, culture-independent comparison: "Dark" sorts
                    // before "dark" because 'D' precedes 'd' in code-unit order. It may return any
                    // negative or positive int, not only -1 or 1, so callers of CompareTo should
                    // test only the sign.
                    result = string.CompareOrdinal(_name, obj._name);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    ThemeColor leftTheme = _themeColors;
                    ThemeColor rightTheme = obj._themeColors;
                    // The theme step uses ThemeColor's structural overload. A null theme on this
                    // side throws, and a null theme on the other side gives 1.
                    result = leftTheme.CompareTo((object)rightTheme, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    WellSelectionColor leftSelection = _wellSelectionColors;
                    WellSelectionColor rightSelection = obj._wellSelectionColors;
                    // The selection colors are compared only when the id, name and theme all tie.
                    result = leftSelection.CompareTo((object)rightSelection, genericComparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    if (result > 0)
                    {
                        return result;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    WellDataQualityColor leftQuality = _wellDataQualityColors;
                    WellDataQualityColor rightQuality = obj._wellDataQualityColors;
                    // The quality colors' result is returned directly, so 0 means the two schemes
                    // are equal in every field.
                    return leftQuality.CompareTo((object)rightQuality, genericComparer);
                }
                // A null argument sorts before this scheme.
                return 1;
            }

            /// <summary>
            /// Throws InvalidCastException for a non-ColorScheme argument. Null gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ColorScheme)obj);
            }

            /// <summary>
            /// The structural overload forwards the caller's comparer to the three group
            /// comparisons but keeps the same id and ordinal-name steps, so its order matches the
            /// typed overload.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ColorScheme other = (ColorScheme)obj;
                if (this != null)
                {
                    if ((ColorScheme)obj != null)
                    {
                        int leftId = _id;
                        int rightId = other._id;
                        int result = ((leftId > rightId) ? 1 : 0) - ((leftId < rightId) ? 1 : 0);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        result = string.CompareOrdinal(_name, other._name);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        ThemeColor leftTheme = _themeColors;
                        ThemeColor rightTheme = other._themeColors;
                        result = leftTheme.CompareTo((object)rightTheme, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        WellSelectionColor leftSelection = _wellSelectionColors;
                        WellSelectionColor rightSelection = other._wellSelectionColors;
                        result = leftSelection.CompareTo((object)rightSelection, comp);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        WellDataQualityColor leftQuality = _wellDataQualityColors;
                        WellDataQualityColor rightQuality = other._wellDataQualityColors;
                        return leftQuality.CompareTo((object)rightQuality, comp);
                    }
                    return 1;
                }
                // Null receiver branch: below a non-null scheme and equal to null.
                if ((ColorScheme)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the quality colors, selection colors, theme, name and id, in that order, with
            /// the shared mix. The comparer is passed to the three groups, but the name uses
            /// string.GetHashCode directly. On runtimes that randomize string hashing, this hash
            /// changes between processes, so it must not be persisted.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (_wellDataQualityColors.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_wellSelectionColors.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_themeColors.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    // A null name contributes 0, so a null name and a name whose hash happens to
                    // be 0 hash alike, while Equals still tells them apart.
                    hash = -1640531527 + (((_name != null) ? _name.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                    // The id is added last, unshifted.
                    return -1640531527 + (_id + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Any comparer gives the same hash, since the name and the nested groups ignore it.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality: the id by ==, then the name by ordinal, case-sensitive
            /// string.Equals, then the three groups through their structural overloads. It stops at
            /// the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ColorScheme other = obj as ColorScheme;
                    if (other != null)
                    {
                        if (_id == other._id)
                        {
                            if (string.Equals(_name, other._name))
                            {
                                ThemeColor leftTheme = _themeColors;
                                ThemeColor rightTheme = other._themeColors;
                                if (leftTheme.Equals((object)rightTheme, comp))
                                {
                                    WellSelectionColor leftSelection = _wellSelectionColors;
                                    WellSelectionColor rightSelection = other._wellSelectionColors;
                                    if (leftSelection.Equals((object)rightSelection, comp))
                                    {
                                        WellDataQualityColor leftQuality = _wellDataQualityColors;
                                        WellDataQualityColor rightQuality = other._wellDataQualityColors;
                                        return leftQuality.Equals((object)rightQuality, comp);
                                    }
                                    return false;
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
            /// Typed equality in the same order, using each group's typed Equals. A scheme named
            /// "Dark" is not equal to one named "dark".
            /// </summary>
            public bool Equals(ColorScheme obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_id == obj._id)
                        {
                            if (string.Equals(_name, obj._name))
                            {
                                if (_themeColors.Equals(obj._themeColors))
                                {
                                    if (_wellSelectionColors.Equals(obj._wellSelectionColors))
                                    {
                                        return _wellDataQualityColors.Equals(obj._wellDataQualityColors);
                                    }
                                    return false;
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
            /// Null and other types return false before the id is read.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ColorScheme other = obj as ColorScheme;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
    }
}
