/*
 * Models instruments and the daemons they run as closed sets of cases, each identified by an
 * integer tag, along with a request message that pairs a daemon with a string. Equality, hashing
 * and ordering for Daemon and InstrumentType compare only that tag, so a case behaves like a value
 * wherever it is used. Daemon.FromString turns an incoming display or identifier string into an
 * optional Daemon, and Daemon.Name turns it back into display text. InstrumentType.Daemons lists
 * which daemons belong to each instrument. AdvancedSettingsStoreRequestMsg is built through
 * NewRunCommand or NewGetCommandHelp and tells its case by runtime type rather than by a stored
 * tag.
 */
namespace TORRETO.FablePoc.WebGateway
{
    using System;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    public static partial class Shared
    {
        public sealed partial class Daemon : System.IEquatable<Daemon>, System.Collections.IStructuralEquatable, System.IComparable<Daemon>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// True for tag 4, which Name renders as "ZetaStar Neon".
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsZetaStarNeon => Tag == 4;

            /// <summary>
            /// Case index 5 per CompilationMapping. It returns a cached instance, so every read of
            /// Daemon.OS yields the same object, and reference comparison agrees with Equals.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static Daemon OS => _unique_OS;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsOS => Tag == 5;

            /// <summary>
            /// Case index 6. Like the other case properties, it hands out one shared instance
            /// rather than allocating.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static Daemon WAR => _unique_WAR;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsWAR => Tag == 6;

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static Daemon Atlas => _unique_Atlas;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsAtlas => Tag == 7;

            /// <summary>
            /// Case index 8, the highest shown. FromString accepts both "WPR Control" and
            /// "WPRControl" for it.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static Daemon WPRControl => _unique_WPRControl;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsWPRControl => Tag == 8;

            /// <summary>
            /// The tag is the only state that comparison, hashing and equality read. Name treats
            /// any tag it does not list as "Nanostar control".
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public int Tag => _tag;

            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal string __DebugDisplay()
            {
                // Debugger text built with F# structured "%+0.8A" formatting. It is a separate
                // format from the one ToString uses, so the two strings may differ.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Daemon, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Daemon, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Formats through F# printf with "%+A", giving the structured rendering of the
                // case rather than its display text. Use Name when the spaced display string is
                // needed.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Daemon, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Daemon, string>, Unit, string, string, Daemon>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders daemons by tag, and a null argument sorts before any instance because the
            /// method returns 1. Example: OS (tag 5) compared with Atlas (tag 7) gives 5 - 7 = -2,
            /// so OS sorts first.
            /// </summary>
            public int CompareTo(Daemon obj)
            {
                if (this is null)
                    return obj is null ? 0 : -1;
                else if (obj is null)
                    return 1;
                else
                {
                    int n = _tag;
                    int i = obj._tag;
                    // The result is the tag distance, so callers should rely only on its sign. Two
                    // different objects with the same tag compare as 0.
                    return n == i ? 0 : n - i;
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an argument that is not a Daemon. A
                // null argument casts to null and yields 1 through the overload above.
                return this.CompareTo((Daemon)obj);
            }

            /// <summary>
            /// The comparer argument is ignored, and the result matches CompareTo(Daemon) for the
            /// same argument. A non-Daemon argument throws at the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Daemon obj2 = (Daemon)obj;
                if (this is null)
                    return obj2 is null ? 0 : -1;
                else if (obj2 is null)
                    return 1;
                else
                {
                    int n = _tag;
                    int i = obj2._tag;
                    return n == i ? 0 : n - i;
                }
            }

            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                // The hash is the tag itself, which keeps it consistent with Equals, since both
                // look only at the tag. The comparer is ignored.
                return this is null ? 0 : _tag;
            }

            public sealed override int GetHashCode()
            {
                // Routes through the structural overload with F#'s generic equality comparer,
                // which ends up returning the tag.
                return (this as System.Collections.IStructuralEquatable).GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                // Returns true only for another Daemon with the same tag. Null, or an object of
                // any other type, gives false.
                if (this is null)
                    return obj is null;
                else
                    return obj is Daemon && _tag == (obj as Daemon)._tag;
            }

            /// <summary>
            /// Matches exact, case-sensitive strings. Most cases accept both the spaced display
            /// form that Name returns and a form with no spaces, and DLS also accepts "Nanostar
            /// DLS" and "Dls". Unknown text, other casing or a null argument returns None, which F#
            /// represents as null, so C# callers must test the result for null before reading
            /// Value.
            /// </summary>
            public static FSharpOption<Daemon> FromString(string daemonName)
            {
                // string.Equals(string, string) compares ordinally. Text such as "nanostar
                // control" or a value with a trailing space does not match and falls through to
                // None.
                if (string.Equals(daemonName, "Nanostar control") || string.Equals(daemonName, "NanostarControl"))
                    return FSharpOption<Daemon>.Some(NanostarControl);
                else if (string.Equals(daemonName, "Nanostar EOS") || string.Equals(daemonName, "NanostarEos"))
                    return FSharpOption<Daemon>.Some(NanostarEos);
                else if (string.Equals(daemonName, "Nanostar DLS") || string.Equals(daemonName, "DLS") || string.Equals(daemonName, "Dls"))
                    return FSharpOption<Daemon>.Some(Dls);
                else if (string.Equals(daemonName, "Nanostar2 Neon") || string.Equals(daemonName, "Nanostar2Neon"))
                    return FSharpOption<Daemon>.Some(Nanostar2Neon);
                else if (string.Equals(daemonName, "ZetaStar Neon") || string.Equals(daemonName, "ZetaStarNeon"))
                    return FSharpOption<Daemon>.Some(ZetaStarNeon);
                else if (string.Equals(daemonName, "OS"))
                    return FSharpOption<Daemon>.Some(OS);
                else if (string.Equals(daemonName, "WAR"))
                    return FSharpOption<Daemon>.Some(WAR);
                else if (string.Equals(daemonName, "Atlas"))
                    return FSharpOption<Daemon>.Some(Atlas);
                else if (string.Equals(daemonName, "WPR Control") || string.Equals(daemonName, "WPRControl"))
                    return FSharpOption<Daemon>.Some(WPRControl);
                else
                    return null;
            }

            /// <summary>
            /// Gives the display string for each tag. Every value here is accepted back by
            /// FromString, so FromString(d.Name) returns the case whose Name matches.
            /// </summary>
            public string Name
            {
                get
                {
                    switch (Tag)
                    {
                        case 1: return "Nanostar EOS";
                        case 2: return "DLS";
                        case 3: return "Nanostar2 Neon";
                        case 4: return "ZetaStar Neon";
                        case 5: return "OS";
                        case 6: return "WAR";
                        case 7: return "Atlas";
                        case 8: return "WPR Control";
                        // Reached for tag 0 and for any tag not listed above.
                        default: return "Nanostar control";
                    }
                }
            }

            public bool Equals(Daemon obj)
            {
                // Equality depends on the tag alone, and a null argument gives false.
                return this is null ? obj is null : obj is Daemon && _tag == obj._tag;
            }

            public sealed override bool Equals(object obj)
            {
                // The `as` cast turns a non-Daemon object into null, so comparing with another
                // type returns false instead of throwing.
                return this.Equals(obj as Daemon);
            }
        }

        /// <summary>
        /// A closed set of four instruments. Each case is a cached instance with a fixed tag, and
        /// both Name and Daemons pick their result by switching on that tag.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public sealed class InstrumentType : System.IEquatable<InstrumentType>, System.Collections.IStructuralEquatable, System.IComparable<InstrumentType>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// These constants equal the integers passed to the constructor below and the
            /// CompilationMapping indices. Switching on Tag against them therefore selects the
            /// matching case.
            /// </summary>
            public static class Tags { public const int Nanostar = 0; public const int NextGenDls = 1; public const int ZetaStar = 2; public const int WPR4 = 3; }
            internal readonly int _tag;
            /// <summary>
            /// The constructor is internal, so code outside this assembly can only use the four
            /// cached instances. A tag outside 0 to 3 would fall into the default branches of Name
            /// and Daemons.
            /// </summary>
            internal InstrumentType(int tag) { _tag = tag; }
            /// <summary>
            /// Created once during type initialization. The case properties return these objects,
            /// so each case is a single shared object.
            /// </summary>
            internal static readonly InstrumentType _unique_Nanostar = new InstrumentType(0);
            internal static readonly InstrumentType _unique_NextGenDls = new InstrumentType(1);
            internal static readonly InstrumentType _unique_ZetaStar = new InstrumentType(2);
            internal static readonly InstrumentType _unique_WPR4 = new InstrumentType(3);

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static InstrumentType Nanostar => _unique_Nanostar;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsNanostar => Tag == 0;

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static InstrumentType NextGenDls => _unique_NextGenDls;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsNextGenDls => Tag == 1;

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static InstrumentType ZetaStar => _unique_ZetaStar;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsZetaStar => Tag == 2;

            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public static InstrumentType WPR4 => _unique_WPR4;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsWPR4 => Tag == 3;

            /// <summary>
            /// The only state Name, Daemons, equality, hashing and ordering read.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public int Tag => _tag;

            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal string __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<InstrumentType, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<InstrumentType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Produces the structured F# rendering of the case rather than Name. For example,
                // NextGenDls does not print as "NanoStar II".
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<InstrumentType, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<InstrumentType, string>, Unit, string, string, InstrumentType>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders instruments by tag: Nanostar 0, NextGenDls 1, ZetaStar 2, WPR4 3. Example:
            /// ZetaStar.CompareTo(Nanostar) is 2 - 0 = 2, and a null argument gives 1.
            /// </summary>
            public int CompareTo(InstrumentType obj)
            {
                if (this is null)
                    return obj is null ? 0 : -1;
                else if (obj is null)
                    return 1;
                else
                {
                    int n = _tag;
                    int i = obj._tag;
                    return n == i ? 0 : n - i;
                }
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException for a non-InstrumentType argument. A null argument
                // yields 1.
                return this.CompareTo((InstrumentType)obj);
            }

            /// <summary>
            /// The comparer is not consulted, so the ordering is always the tag ordering.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                InstrumentType obj2 = (InstrumentType)obj;
                if (this is null)
                    return obj2 is null ? 0 : -1;
                else if (obj2 is null)
                    return 1;
                else
                {
                    int n = _tag;
                    int i = obj2._tag;
                    return n == i ? 0 : n - i;
                }
            }

            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                // Returns the tag as the hash, matching Equals, which also compares only tags.
                return this is null ? 0 : _tag;
            }

            public sealed override int GetHashCode()
            {
                return (this as System.Collections.IStructuralEquatable).GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                // True only for another InstrumentType with the same tag, and false for null or
                // any other type.
                if (this is null)
                    return obj is null;
                else
                    return obj is InstrumentType && _tag == (obj as InstrumentType)._tag;
            }

            /// <summary>
            /// Display names do not echo the case names: NextGenDls shows as "NanoStar II" and WPR4
            /// as "Plate Reader IV".
            /// </summary>
            public string Name
            {
                get
                {
                    switch (Tag)
                    {
                        case 1: return "NanoStar II";
                        case 2: return "ZetaStar";
                        case 3: return "Plate Reader IV";
                        // Covers tag 0 (Nanostar) and any unlisted tag.
                        default: return "NanoStar I";
                    }
                }
            }

            /// <summary>
            /// Builds a new F# list on every read, in the order written. Dls appears in every
            /// instrument's list, and only ZetaStar includes Atlas.
            /// </summary>
            public FSharpList<Daemon> Daemons
            {
                get
                {
                    switch (Tag)
                    {
                        case 1:
                            // NextGenDls runs four daemons: Nanostar2Neon, Dls, WAR and OS.
                            return Microsoft.FSharp.Collections.ListModule.OfArray(new Daemon[] { Daemon.Nanostar2Neon, Daemon.Dls, Daemon.WAR, Daemon.OS });
                        case 2:
                            // ZetaStar runs five daemons, the same set as NextGenDls with
                            // ZetaStarNeon in place of Nanostar2Neon and Atlas added last.
                            return Microsoft.FSharp.Collections.ListModule.OfArray(new Daemon[] { Daemon.ZetaStarNeon, Daemon.Dls, Daemon.WAR, Daemon.OS, Daemon.Atlas });
                        case 3:
                            // WPR4 has only two daemons, its own control daemon and Dls.
                            return Microsoft.FSharp.Collections.ListModule.OfArray(new Daemon[] { Daemon.WPRControl, Daemon.Dls });
                        default:
                            // Nanostar (tag 0), and any tag not listed, gets NanostarControl,
                            // NanostarEos and Dls.
                            return Microsoft.FSharp.Collections.ListModule.OfArray(new Daemon[] { Daemon.NanostarControl, Daemon.NanostarEos, Daemon.Dls });
                    }
                }
            }

            public bool Equals(InstrumentType obj)
            {
                // Compares tags only, so two references to the same case are equal, and null gives
                // false.
                return this is null ? obj is null : obj is InstrumentType && _tag == obj._tag;
            }

            public sealed override bool Equals(object obj)
            {
                // The `as` cast makes any non-InstrumentType argument compare as not equal instead
                // of throwing.
                return this.Equals(obj as InstrumentType);
            }
        }

        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract partial class AdvancedSettingsStoreRequestMsg : System.IEquatable<AdvancedSettingsStoreRequestMsg>, System.Collections.IStructuralEquatable, System.IComparable<AdvancedSettingsStoreRequestMsg>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Builds the RunCommand case from a target daemon and a string. The return type is the
            /// base class, so callers tell the cases apart with IsRunCommand, IsGetCommandHelp or
            /// Tag.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static AdvancedSettingsStoreRequestMsg NewRunCommand(Daemon item1, string item2)
            {
                return new AdvancedSettingsStoreRequestMsg.RunCommand(item1, item2);
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsRunCommand
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Tests the runtime type, since this message keeps no tag field.
                    return this is AdvancedSettingsStoreRequestMsg.RunCommand;
                }
            }

            /// <summary>
            /// Builds the GetCommandHelp case, which takes the same two inputs as RunCommand: a
            /// daemon and a string.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static AdvancedSettingsStoreRequestMsg NewGetCommandHelp(Daemon item1, string item2)
            {
                return new AdvancedSettingsStoreRequestMsg.GetCommandHelp(item1, item2);
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsGetCommandHelp
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is AdvancedSettingsStoreRequestMsg.GetCommandHelp;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Diagnostics.DebuggerNonUserCode]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // The tag is derived from the runtime type: GetCommandHelp gives 1, and every
                    // other instance, RunCommand included, gives 0.
                    if (this is AdvancedSettingsStoreRequestMsg.GetCommandHelp)
                        return 1;
                    else
                        return 0;
                }
            }

            /// <summary>
            /// The internal constructor means only classes in this assembly can derive from the
            /// message, which keeps the set of cases closed to outside code.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal AdvancedSettingsStoreRequestMsg() { }

            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal string __DebugDisplay()
            {
                // Debugger text produced with the same F# "%+0.8A" formatting that the other two
                // types use.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<AdvancedSettingsStoreRequestMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<AdvancedSettingsStoreRequestMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
        }
    }
}
