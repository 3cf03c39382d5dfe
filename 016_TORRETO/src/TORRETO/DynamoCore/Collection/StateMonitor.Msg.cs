/*
 * Gives the StateMonitor message type Msg value semantics: ordering, structural equality, hashing
 * and text output, all driven by the integer _tag that marks which of eight union cases an
 * instance is. Every comparison checks tags first. When the tags match, it casts both sides to
 * that case's subclass and walks the fields in declaration order, stopping at the first field that
 * differs. The overloads that take an IComparer or IEqualityComparer pass it down to every field,
 * while the parameterless ones use the F# generic comparer or generic equality. The argument-free
 * Stop case is served from one cached instance, so its comparison, equality and hash depend on the
 * tag alone.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Akkling;
using StateElement = TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement;
namespace TORRETO.DynamoCore.Collection
{
    internal static partial class StateMonitor
    {
        internal partial class Msg : IEquatable<Msg>, IStructuralEquatable, IComparable<Msg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// True only for the StopNotification case, tag 6. That case has two fields, and the
            /// members below compare, equate and hash both of them.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStopNotification
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Returns the single cached Stop object instead of allocating a new one, so every Stop
            /// is the same reference. The UnionCase attribute ties the property to case 7, the same
            /// number IsStop tests below.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static Msg Stop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                get
                {
                    return _unique_Stop;
                }
            }

            /// <summary>
            /// Tag 7 is the Stop case, which has no fields. CompareTo, Equals and GetHashCode
            /// therefore handle it by tag alone, with no cast to a subclass.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStop
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Case numbers as used throughout this file: 0 StartMonitoring, 1
            /// StartMonitoringAndCheck, 2 WaitForState, 3 StopMonitoring, 4 GetState, 5
            /// StartNotification, 6 StopNotification, 7 Stop. Every switch below relies on this
            /// mapping, so renumbering a case means updating each switch.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Text for the debugger view, built with the F# %A structured formatter from the given
            /// format string. It does not go through ToString, so the debugger and the log output
            /// can differ.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Msg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Delegates to Printing.show, so the text that logs and string interpolation show for
            /// a message is decided there, not in this type.
            /// </summary>
            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// Orders messages first by case number, then field by field within the same case.
            /// Callers should test only the sign: different cases return the raw tag difference,
            /// not -1 or 1. A null argument sorts below any message.
            /// </summary>
            public int CompareTo(Msg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Reads the raw tag fields of both sides; the switch below uses the Tag
                        // property, which returns the same value.
                        int num = _tag;
                        int tag = obj._tag;
                        if (num == tag)
                        {
                            // Equal tags guarantee that both objects are the same case subclass,
                            // so each cast below succeeds.
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        StartMonitoring startMonitoring = (StartMonitoring)(object)this;
                                        StartMonitoring startMonitoring2 = (StartMonitoring)(object)obj;
                                        // Nested fields are compared with the F# generic comparer.
                                        // This keeps the overload in line with CompareTo(object,
                                        // IComparer) when that overload is given the same
                                        // comparer.
                                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                        StateElement item = startMonitoring.item;
                                        StateElement item2 = startMonitoring2.item;
                                        return item.CompareTo(item2, genericComparer);
                                    }
                                case 1:
                                    {
                                        StartMonitoringAndCheck startMonitoringAndCheck = (StartMonitoringAndCheck)(object)this;
                                        StartMonitoringAndCheck startMonitoringAndCheck2 = (StartMonitoringAndCheck)(object)obj;
                                        IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                                        int num2;
                                        // Lexicographic order: the first field decides whenever it
                                        // differs, and the second field is consulted only when the
                                        // first compares equal.
                                        num2 = startMonitoringAndCheck.item1.CompareTo(startMonitoringAndCheck2.item1, genericComparer2);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        // item2 goes through F# generic comparison, so its own
                                        // IComparable or structural rules decide the result.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, startMonitoringAndCheck.item2, startMonitoringAndCheck2.item2);
                                    }
                                case 2:
                                    {
                                        WaitForState waitForState = (WaitForState)(object)this;
                                        WaitForState waitForState2 = (WaitForState)(object)obj;
                                        IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
                                        int num2;
                                        // Builds -1, 0 or 1 from two relational tests rather than
                                        // subtracting the two values, so the result stays within
                                        // that range whatever the magnitudes. Example: 5 against 3
                                        // gives 1 - 0 = 1, and 3 against 5 gives 0 - 1 = -1.
                                        num2 = ((waitForState.item1 > waitForState2.item1) ? 1 : 0) - ((waitForState.item1 < waitForState2.item1) ? 1 : 0);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        genericComparer3 = LanguagePrimitives.GenericComparer;
                                        // Reached only when the item1 values are equal. item2 is a
                                        // structured value compared with its own comparer-taking
                                        // CompareTo.
                                        num2 = waitForState.item2.CompareTo(waitForState2.item2, genericComparer3);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        // item3 and then item4 break any remaining tie. Two
                                        // WaitForState messages compare 0 only when all four
                                        // fields match.
                                        num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, waitForState.item3, waitForState2.item3);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, waitForState.item4, waitForState2.item4);
                                    }
                                case 3:
                                    {
                                        StopMonitoring stopMonitoring = (StopMonitoring)(object)this;
                                        StopMonitoring stopMonitoring2 = (StopMonitoring)(object)obj;
                                        IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
                                        // StopMonitoring wraps a single StopMonitoringMsg, so that
                                        // value's own ordering decides the result.
                                        StopMonitoringMsg item3 = stopMonitoring.item;
                                        StopMonitoringMsg item4 = stopMonitoring2.item;
                                        return item3.CompareTo(item4, genericComparer4);
                                    }
                                case 4:
                                    {
                                        GetState getState = (GetState)(object)this;
                                        GetState getState2 = (GetState)(object)obj;
                                        // GetState has one field, compared generically with
                                        // nothing after it.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, getState.item, getState2.item);
                                    }
                                case 5:
                                    {
                                        StartNotification startNotification = (StartNotification)(object)this;
                                        StartNotification startNotification2 = (StartNotification)(object)obj;
                                        IComparer genericComparer5 = LanguagePrimitives.GenericComparer;
                                        int num2;
                                        // StartNotification and StopNotification share the same
                                        // two-field pattern: item1 by its own CompareTo, then
                                        // item2 generically.
                                        num2 = startNotification.item1.CompareTo(startNotification2.item1, genericComparer5);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, startNotification.item2, startNotification2.item2);
                                    }
                                case 6:
                                    {
                                        StopNotification stopNotification = (StopNotification)(object)this;
                                        StopNotification stopNotification2 = (StopNotification)(object)obj;
                                        IComparer genericComparer6 = LanguagePrimitives.GenericComparer;
                                        int num2;
                                        num2 = stopNotification.item1.CompareTo(stopNotification2.item1, genericComparer6);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, stopNotification.item2, stopNotification2.item2);
                                    }
                                // Stop has no fields, so any two Stop messages compare equal and
                                // control falls through to return 0.
                                case 7:
                                    break;
                                // A tag outside 0 to 7 also compares equal to another message with
                                // the same tag.
                                default:
                                    return 0;
                            }
                            return 0;
                        }
                        // Different cases order by tag difference. Example: StartMonitoring (0)
                        // against StopMonitoring (3) gives 0 - 3 = -3, so start messages sort
                        // before stop messages.
                        return num - tag;
                    }
                    // A non-null message sorts after null.
                    return 1;
                }
                // Reached only when this is null. Null equals null and sorts before any message,
                // which mirrors the return of 1 above.
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The direct cast throws InvalidCastException for a non-null object that is not a Msg.
            /// A null argument passes the cast and yields 1 through the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Msg)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but the supplied comparer is handed to every
            /// nested field instead of the F# generic comparer. This lets structural comparison of
            /// containers holding messages control how the fields compare.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // Unlike Equals(object, IEqualityComparer), this uses a hard cast, so a foreign
                // type throws rather than returning a result.
                Msg msg = (Msg)obj;
                if (this != null)
                {
                    if (msg != null)
                    {
                        int num = _tag;
                        int tag = msg._tag;
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        StartMonitoring startMonitoring = (StartMonitoring)(object)this;
                                        StartMonitoring startMonitoring2 = (StartMonitoring)(object)msg;
                                        StateElement item = startMonitoring.item;
                                        StateElement item2 = startMonitoring2.item;
                                        // comp flows into StateElement's own comparer-taking
                                        // CompareTo, keeping nested ordering consistent with the
                                        // caller's choice.
                                        return item.CompareTo(item2, comp);
                                    }
                                case 1:
                                    {
                                        StartMonitoringAndCheck startMonitoringAndCheck = (StartMonitoringAndCheck)(object)this;
                                        StartMonitoringAndCheck startMonitoringAndCheck2 = (StartMonitoringAndCheck)(object)msg;
                                        int num2;
                                        num2 = startMonitoringAndCheck.item1.CompareTo(startMonitoringAndCheck2.item1, comp);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        // Generic comparison with the caller's comparer for the
                                        // second field, after the first field tied.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, startMonitoringAndCheck.item2, startMonitoringAndCheck2.item2);
                                    }
                                case 2:
                                    {
                                        WaitForState waitForState = (WaitForState)(object)this;
                                        WaitForState waitForState2 = (WaitForState)(object)msg;
                                        int num2;
                                        // Same range-limited -1/0/1 computation as in the typed
                                        // overload. item1 is compared with relational operators,
                                        // not through comp.
                                        num2 = ((waitForState.item1 > waitForState2.item1) ? 1 : 0) - ((waitForState.item1 < waitForState2.item1) ? 1 : 0);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        num2 = waitForState.item2.CompareTo(waitForState2.item2, comp);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, waitForState.item3, waitForState2.item3);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        // The fourth field settles the tie only after the first
                                        // three compare equal.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, waitForState.item4, waitForState2.item4);
                                    }
                                case 3:
                                    {
                                        StopMonitoring stopMonitoring = (StopMonitoring)(object)this;
                                        StopMonitoring stopMonitoring2 = (StopMonitoring)(object)msg;
                                        StopMonitoringMsg item3 = stopMonitoring.item;
                                        StopMonitoringMsg item4 = stopMonitoring2.item;
                                        // Delegates to StopMonitoringMsg with the caller's
                                        // comparer.
                                        return item3.CompareTo(item4, comp);
                                    }
                                case 4:
                                    {
                                        GetState getState = (GetState)(object)this;
                                        GetState getState2 = (GetState)(object)msg;
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, getState.item, getState2.item);
                                    }
                                case 5:
                                    {
                                        StartNotification startNotification = (StartNotification)(object)this;
                                        StartNotification startNotification2 = (StartNotification)(object)msg;
                                        int num2;
                                        num2 = startNotification.item1.CompareTo(startNotification2.item1, comp);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, startNotification.item2, startNotification2.item2);
                                    }
                                case 6:
                                    {
                                        StopNotification stopNotification = (StopNotification)(object)this;
                                        StopNotification stopNotification2 = (StopNotification)(object)msg;
                                        int num2;
                                        num2 = stopNotification.item1.CompareTo(stopNotification2.item1, comp);
                                        if (num2 < 0)
                                        {
                                            return num2;
                                        }
                                        if (num2 > 0)
                                        {
                                            return num2;
                                        }
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, stopNotification.item2, stopNotification2.item2);
                                    }
                                // Stop carries no data, so equal tags are enough for a result of
                                // 0.
                                case 7:
                                    break;
                                default:
                                    return 0;
                            }
                            return 0;
                        }
                        // Different cases order by tag difference here too. Example:
                        // StopNotification (6) against GetState (4) gives 2.
                        return num - tag;
                    }
                    return 1;
                }
                if (msg != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Seeds num with the case number and then folds in each field's hash, last field
            /// first. Each step is num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num
            /// &gt;&gt; 2)). Seeding with the tag keeps two cases with equal field hashes from
            /// colliding on that basis alone.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    switch (Tag)
                    {
                        case 0:
                            {
                                StartMonitoring startMonitoring = (StartMonitoring)(object)this;
                                num = 0;
                                // Example for StartMonitoring: num is 0, so the shift terms are 0
                                // and the result is -1640531527 plus the StateElement hash.
                                num = -1640531527 + (startMonitoring.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 1:
                            {
                                StartMonitoringAndCheck startMonitoringAndCheck = (StartMonitoringAndCheck)(object)this;
                                num = 1;
                                // item2 is mixed in before item1, the reverse of the comparison
                                // order. Only consistency with Equals matters here, not the order
                                // of fields.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, startMonitoringAndCheck.item2) + ((num << 6) + (num >> 2)));
                                num = -1640531527 + (startMonitoringAndCheck.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 2:
                            {
                                WaitForState waitForState = (WaitForState)(object)this;
                                num = 2;
                                // Example of the first step: num starts at 2, and (2 << 6) + (2 >>
                                // 2) = 128 + 0 = 128, so num becomes -1640531527 + hash(item4) +
                                // 128.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, waitForState.item4) + ((num << 6) + (num >> 2)));
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, waitForState.item3) + ((num << 6) + (num >> 2)));
                                num = -1640531527 + (waitForState.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                // item1 is added directly as its own hash value, matching Equals,
                                // which tests it with ==.
                                num = -1640531527 + (waitForState.item1 + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 3:
                            {
                                StopMonitoring stopMonitoring = (StopMonitoring)(object)this;
                                num = 3;
                                // The single StopMonitoringMsg field is hashed with the caller's
                                // comparer.
                                num = -1640531527 + (stopMonitoring.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 4:
                            {
                                GetState getState = (GetState)(object)this;
                                num = 4;
                                // Example: num is 4, and (4 << 6) + (4 >> 2) = 256 + 1 = 257, so
                                // the hash is -1640531527 + hash(item) + 257.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, getState.item) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 5:
                            {
                                StartNotification startNotification = (StartNotification)(object)this;
                                num = 5;
                                // Hashes item2 first, then item1. StartNotification and
                                // StopNotification use the same steps but different seeds, 5 and
                                // 6.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, startNotification.item2) + ((num << 6) + (num >> 2)));
                                num = -1640531527 + (startNotification.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 6:
                            {
                                StopNotification stopNotification = (StopNotification)(object)this;
                                num = 6;
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, stopNotification.item2) + ((num << 6) + (num >> 2)));
                                num = -1640531527 + (stopNotification.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        // Stop has no fields, so its hash is just its tag, 7, shared by every
                        // Stop.
                        case 7:
                            break;
                        default:
                            // An unexpected tag hashes to itself, just like Stop.
                            return _tag;
                    }
                    return _tag;
                }
                // The hash for a null receiver is 0.
                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the result matches Equals(object,
            /// IEqualityComparer) called with that comparer. Sealing stops the case subclasses from
            /// overriding it, which keeps equal messages hashing equally.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality where comp decides equality of nested fields. Equality requires
            /// the same tag, and then the fields are tested left to right, stopping at the first
            /// mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    // The as-cast makes a foreign type or null simply unequal instead of throwing.
                    Msg msg = obj as Msg;
                    if (msg != null)
                    {
                        int num = _tag;
                        int tag = msg._tag;
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        StartMonitoring startMonitoring = (StartMonitoring)(object)this;
                                        StartMonitoring startMonitoring2 = (StartMonitoring)(object)msg;
                                        // StartMonitoring is equal exactly when its StateElement
                                        // is equal under comp.
                                        return startMonitoring.item.Equals(startMonitoring2.item, comp);
                                    }
                                case 1:
                                    {
                                        StartMonitoringAndCheck startMonitoringAndCheck = (StartMonitoringAndCheck)(object)this;
                                        StartMonitoringAndCheck startMonitoringAndCheck2 = (StartMonitoringAndCheck)(object)msg;
                                        // The second field is only examined when the first already
                                        // matches.
                                        if (startMonitoringAndCheck.item1.Equals(startMonitoringAndCheck2.item1, comp))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, startMonitoringAndCheck.item2, startMonitoringAndCheck2.item2);
                                        }
                                        return false;
                                    }
                                case 2:
                                    {
                                        WaitForState waitForState = (WaitForState)(object)this;
                                        WaitForState waitForState2 = (WaitForState)(object)msg;
                                        // item1 is compared with == before the structured fields,
                                        // matching the way GetHashCode adds it directly.
                                        if (waitForState.item1 == waitForState2.item1)
                                        {
                                            if (waitForState.item2.Equals(waitForState2.item2, comp))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, waitForState.item3, waitForState2.item3))
                                                {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, waitForState.item4, waitForState2.item4);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                case 3:
                                    {
                                        StopMonitoring stopMonitoring = (StopMonitoring)(object)this;
                                        StopMonitoring stopMonitoring2 = (StopMonitoring)(object)msg;
                                        // Equality of StopMonitoring rests entirely on its wrapped
                                        // StopMonitoringMsg.
                                        return stopMonitoring.item.Equals(stopMonitoring2.item, comp);
                                    }
                                case 4:
                                    {
                                        GetState getState = (GetState)(object)this;
                                        GetState getState2 = (GetState)(object)msg;
                                        // GetState's only field is compared by generic equality
                                        // with comp.
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, getState.item, getState2.item);
                                    }
                                case 5:
                                    {
                                        StartNotification startNotification = (StartNotification)(object)this;
                                        StartNotification startNotification2 = (StartNotification)(object)msg;
                                        if (startNotification.item1.Equals(startNotification2.item1, comp))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, startNotification.item2, startNotification2.item2);
                                        }
                                        return false;
                                    }
                                case 6:
                                    {
                                        StopNotification stopNotification = (StopNotification)(object)this;
                                        StopNotification stopNotification2 = (StopNotification)(object)msg;
                                        if (stopNotification.item1.Equals(stopNotification2.item1, comp))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, stopNotification.item2, stopNotification2.item2);
                                        }
                                        return false;
                                    }
                                // Two Stop messages are always equal.
                                case 7:
                                    break;
                                default:
                                    // A tag outside the known range counts as equal when both tags
                                    // match.
                                    return true;
                            }
                            return true;
                        }
                        // Different cases are never equal, whatever their fields hold.
                        return false;
                    }
                    return false;
                }
                // A null receiver is equal only to null.
                return obj == null;
            }

            /// <summary>
            /// The IEquatable path used by Equals(object) and by generic collections. Fields are
            /// tested with F# generic equality in its equivalence-relation mode rather than with a
            /// passed comparer.
            /// </summary>
            public bool Equals(Msg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int tag = obj._tag;
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        StartMonitoring startMonitoring = (StartMonitoring)(object)this;
                                        StartMonitoring startMonitoring2 = (StartMonitoring)(object)obj;
                                        // StartMonitoring delegates to StateElement's own Equals.
                                        return startMonitoring.item.Equals(startMonitoring2.item);
                                    }
                                case 1:
                                    {
                                        StartMonitoringAndCheck startMonitoringAndCheck = (StartMonitoringAndCheck)(object)this;
                                        StartMonitoringAndCheck startMonitoringAndCheck2 = (StartMonitoringAndCheck)(object)obj;
                                        // Both fields of StartMonitoringAndCheck must match,
                                        // tested in order.
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(startMonitoringAndCheck.item1, startMonitoringAndCheck2.item1))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(startMonitoringAndCheck.item2, startMonitoringAndCheck2.item2);
                                        }
                                        return false;
                                    }
                                case 2:
                                    {
                                        WaitForState waitForState = (WaitForState)(object)this;
                                        WaitForState waitForState2 = (WaitForState)(object)obj;
                                        // The int-style first field is checked with == before the
                                        // three generic comparisons.
                                        if (waitForState.item1 == waitForState2.item1)
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(waitForState.item2, waitForState2.item2))
                                            {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(waitForState.item3, waitForState2.item3))
                                                {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(waitForState.item4, waitForState2.item4);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                case 3:
                                    {
                                        StopMonitoring stopMonitoring = (StopMonitoring)(object)this;
                                        StopMonitoring stopMonitoring2 = (StopMonitoring)(object)obj;
                                        // Delegates to StopMonitoringMsg's own Equals.
                                        return stopMonitoring.item.Equals(stopMonitoring2.item);
                                    }
                                case 4:
                                    {
                                        GetState getState = (GetState)(object)this;
                                        GetState getState2 = (GetState)(object)obj;
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(getState.item, getState2.item);
                                    }
                                case 5:
                                    {
                                        StartNotification startNotification = (StartNotification)(object)this;
                                        StartNotification startNotification2 = (StartNotification)(object)obj;
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(startNotification.item1, startNotification2.item1))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(startNotification.item2, startNotification2.item2);
                                        }
                                        return false;
                                    }
                                case 6:
                                    {
                                        StopNotification stopNotification = (StopNotification)(object)this;
                                        StopNotification stopNotification2 = (StopNotification)(object)obj;
                                        // item1 is tested with its own Equals, and item2 is
                                        // checked only if that succeeds.
                                        if (stopNotification.item1.Equals(stopNotification2.item1))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(stopNotification.item2, stopNotification2.item2);
                                        }
                                        return false;
                                    }
                                // Stop carries nothing to compare, so it falls through to return
                                // true.
                                case 7:
                                    break;
                                default:
                                    return true;
                            }
                            return true;
                        }
                        // Mismatched tags mean different cases, so the result is false.
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Forwards to the typed Equals after an as-cast, so a foreign type or null returns
            /// false. Being sealed, it pairs with the sealed GetHashCode above.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Msg msg = obj as Msg;
                if (msg != null)
                {
                    return Equals(msg);
                }
                return false;
            }
        }
    }
}
