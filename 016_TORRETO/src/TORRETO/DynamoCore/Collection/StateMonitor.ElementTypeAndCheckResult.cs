/*
 * Defines two closed sets of cases for StateMonitor. ElementType wraps either an
 * InstrumentSettings.StateElement (MonitoringElement) or a Private.NotificationElement
 * (NotificationElement). ElementCheckResult is one of three cases: the shared StateIsGood value, a
 * MonitorStateIsBad carrying a StateBadMsg, or a NotificationStateIsBad carrying a StateBadMsg and
 * the NotificationElement it concerns. Ordering, equality and hashing in both types first compare
 * a case number found by type tests, then pass the carried values to their own CompareTo, Equals
 * and GetHashCode, using either the F# generic comparer or one the caller supplies. Debugger
 * attributes and proxy classes make the debugger show the carried item rather than raw fields.
 */
#pragma warning disable 1204
using System;
using Microsoft.FSharp.Core;
#nullable enable
namespace TORRETO.DynamoCore.Collection
{
    internal static partial class StateMonitor
    {
        internal static partial class Private
        {
            internal abstract partial class ElementType: global::System.IComparable, global::System.IComparable<ElementType>, global::System.IEquatable<ElementType>, global::System.Collections.IStructuralComparable, global::System.Collections.IStructuralEquatable
            {
                /// <summary>
                /// First ElementType case, wrapping an InstrumentSettings.StateElement. It is case
                /// number 0 in comparison, equality and hashing, because the code treats any
                /// ElementType that is not a NotificationElement as this case. The DebuggerDisplay
                /// and DebuggerTypeProxy attributes make the debugger show __DebugDisplay text and
                /// the proxy's Item instead of the raw field.
                /// </summary>
                [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
                [global::System.Serializable]
                [global::System.Runtime.CompilerServices.SpecialName]
                [global::System.Diagnostics.DebuggerTypeProxy(typeof(ElementType.MonitoringElementDebugTypeProxy))]
                internal class MonitoringElement: ElementType
                {
                    /// <summary>
                    /// The wrapped state element, hidden from the debugger so that only Item is
                    /// listed. It is readonly, so a MonitoringElement never changes after
                    /// construction and its hash stays stable while it is stored in a hashed
                    /// collection.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly InstrumentSettings.StateElement item;
                    /// <summary>
                    /// Stores the element exactly as given and does no checking of its own.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal MonitoringElement(InstrumentSettings.StateElement item) : base()
                    {
                        this.item = item;
                    }
                    /// <summary>
                    /// Read-only access to the wrapped element. The mapping attribute records it as
                    /// field 0 of case 0, the same number this case gets in CompareTo and
                    /// GetHashCode.
                    /// </summary>
                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                    internal InstrumentSettings.StateElement Item
                    {
                        [global::System.Diagnostics.DebuggerNonUserCode]
                        get
                        {
                            return this.item;
                        }
                    }
                }
                /// <summary>
                /// Second ElementType case, wrapping a Private.NotificationElement, with case
                /// number 1. CompareTo therefore puts every MonitoringElement before every
                /// NotificationElement (0 - 1 = -1) without looking at the wrapped values.
                /// </summary>
                [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
                [global::System.Serializable]
                [global::System.Runtime.CompilerServices.SpecialName]
                [global::System.Diagnostics.DebuggerTypeProxy(typeof(ElementType.NotificationElementDebugTypeProxy))]
                internal class NotificationElement: ElementType
                {
                    /// <summary>
                    /// The wrapped notification element, readonly and hidden from the debugger like
                    /// the MonitoringElement field.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly Private.NotificationElement item;
                    /// <summary>
                    /// Stores the notification element as given. Because the field is readonly, the
                    /// value's equality and hash never change afterwards.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal NotificationElement(Private.NotificationElement item) : base()
                    {
                        this.item = item;
                    }
                    /// <summary>
                    /// Read-only access to the wrapped notification element, recorded as field 0 of
                    /// case 1.
                    /// </summary>
                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                    internal Private.NotificationElement Item
                    {
                        [global::System.Diagnostics.DebuggerNonUserCode]
                        get
                        {
                            return this.item;
                        }
                    }
                }
                /// <summary>
                /// The debugger shows this object in place of a MonitoringElement, because of the
                /// DebuggerTypeProxy attribute on that class. It reads straight from the target's
                /// item field each time Item is evaluated.
                /// </summary>
                [global::System.Runtime.CompilerServices.SpecialName]
                internal class MonitoringElementDebugTypeProxy
                {
                    /// <summary>
                    /// Public so that the debugger lists it. DebuggerStepThrough keeps the debugger
                    /// from stopping inside this getter while stepping.
                    /// </summary>
                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                    public InstrumentSettings.StateElement Item
                    {
                        [global::System.Diagnostics.DebuggerStepThrough]
                        get
                        {
                            return this._obj.item;
                        }
                    }
                    /// <summary>
                    /// The instance being inspected. It is hidden so that the debugger window lists
                    /// only Item.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal MonitoringElement _obj;
                    /// <summary>
                    /// The debugger passes in the object it is displaying.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerStepThrough]
                    public MonitoringElementDebugTypeProxy(MonitoringElement obj)
                    {
                        this._obj = obj;
                    }
                }
                /// <summary>
                /// Debugger proxy for NotificationElement, doing the same job
                /// MonitoringElementDebugTypeProxy does for MonitoringElement.
                /// </summary>
                [global::System.Runtime.CompilerServices.SpecialName]
                internal class NotificationElementDebugTypeProxy
                {
                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                    public Private.NotificationElement Item
                    {
                        [global::System.Diagnostics.DebuggerStepThrough]
                        get
                        {
                            return this._obj.item;
                        }
                    }
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal NotificationElement _obj;
                    [global::System.Diagnostics.DebuggerStepThrough]
                    public NotificationElementDebugTypeProxy(NotificationElement obj)
                    {
                        this._obj = obj;
                    }
                }
                /// <summary>
                /// Supplies the text for the DebuggerDisplay attribute on both cases. It formats
                /// the whole value with F# structured printf using the flags in the format string
                /// below, so the debugger shows the case together with its item and not just the
                /// type name.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                [return: global::System.Diagnostics.CodeAnalysis.MaybeNull]
                [global::System.Runtime.CompilerServices.SpecialName]
                internal object __DebugDisplay()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ElementType, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ElementType, string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
                }
                /// <summary>
                /// Hands off to Printing.show, so normal string output of an ElementType comes from
                /// that function and not from the %A format used by the debugger. Changing one
                /// leaves the other as it is.
                /// </summary>
                [global::System.Diagnostics.DebuggerHidden]
                public override string ToString()
                {
                    return TORRETO.DynamoCore.Collection.Printing.show(this);
                }
                /// <summary>
                /// Ordering: null comes before non-null, then case number decides
                /// (MonitoringElement 0, NotificationElement 1), then the wrapped items decide
                /// through the F# generic comparer. Example: a MonitoringElement against a
                /// NotificationElement gives tag1 0 and tag2 1 and returns -1 without touching
                /// either item.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int CompareTo(ElementType obj)
                {
                    if (this is null)
                    {
                        if (!(obj is null))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (obj is null)
                        {
                            return 1;
                        }
                        else
                        {
                            // Case numbers come only from type tests, and anything that is not a
                            // NotificationElement counts as 0. That is why, once the tags match
                            // and this is not a MonitoringElement, the else branch can cast both
                            // operands to NotificationElement.
                            int tag1 = (this is ElementType.NotificationElement) ? 1: 0;
                            int tag2 = (obj is ElementType.NotificationElement) ? 1: 0;
                            if (tag1 == tag2)
                            {
                                if (this is ElementType.MonitoringElement)
                                {
                                    object thisDotMonitoringElement = ((ElementType.MonitoringElement)this);
                                    object objDotMonitoringElement = ((ElementType.MonitoringElement)obj);
                                    // Uses the F# generic comparer for the items. The overload
                                    // taking a comparer passes on whatever it is given instead, so
                                    // the two overloads agree only when that comparer is the
                                    // generic one.
                                    System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    InstrumentSettings.StateElement i0 = ((ElementType.MonitoringElement)thisDotMonitoringElement).item;
                                    InstrumentSettings.StateElement i1 = ((ElementType.MonitoringElement)objDotMonitoringElement).item;
                                    return i0.CompareTo(i1, comp);
                                }
                                else
                                {
                                    object thisDotNotificationElement = ((ElementType.NotificationElement)this);
                                    object objDotNotificationElement = ((ElementType.NotificationElement)obj);
                                    System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    Private.NotificationElement i0 = ((ElementType.NotificationElement)thisDotNotificationElement).item;
                                    Private.NotificationElement i1 = ((ElementType.NotificationElement)objDotNotificationElement).item;
                                    return i0.CompareTo(i1, comp);
                                }
                            }
                            else
                            {
                                // The cases differ, so the tag difference is the result. With tags
                                // 0 and 1 it can only be -1 or 1.
                                return tag1 - tag2;
                            }
                        }
                    }
                }
                /// <summary>
                /// Non-generic IComparable entry point. The cast throws InvalidCastException when
                /// obj is some other type. A null obj passes through as a null ElementType and then
                /// sorts after this, so the result is 1.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int CompareTo(object obj)
                {
                    return this.CompareTo((ElementType)obj);
                }
                /// <summary>
                /// IStructuralComparable entry point. It orders exactly like
                /// CompareTo(ElementType), except that the items are compared with the comparer
                /// passed in, so a caller doing structural comparison of a containing value decides
                /// how the items are ordered.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int CompareTo(object obj, global::System.Collections.IComparer comp)
                {
                    // Casts once before anything else, so an obj of a foreign type throws here
                    // before any null or tag check.
                    ElementType objTemp = (ElementType)obj;
                    if (this is null)
                    {
                        if (!(objTemp is null))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (objTemp is null)
                        {
                            return 1;
                        }
                        else
                        {
                            int tag1 = (this is ElementType.NotificationElement) ? 1: 0;
                            int tag2 = (objTemp is ElementType.NotificationElement) ? 1: 0;
                            if (tag1 == tag2)
                            {
                                if (this is ElementType.MonitoringElement)
                                {
                                    object thisDotMonitoringElement = ((ElementType.MonitoringElement)this);
                                    object objDotMonitoringElement = ((ElementType.MonitoringElement)objTemp);
                                    InstrumentSettings.StateElement i0 = ((ElementType.MonitoringElement)thisDotMonitoringElement).item;
                                    InstrumentSettings.StateElement i1 = ((ElementType.MonitoringElement)objDotMonitoringElement).item;
                                    // comp goes unchanged to the item's own structural CompareTo.
                                    return i0.CompareTo(i1, comp);
                                }
                                else
                                {
                                    object thisDotNotificationElement = ((ElementType.NotificationElement)this);
                                    object objDotNotificationElement = ((ElementType.NotificationElement)objTemp);
                                    Private.NotificationElement i0 = ((ElementType.NotificationElement)thisDotNotificationElement).item;
                                    Private.NotificationElement i1 = ((ElementType.NotificationElement)objDotNotificationElement).item;
                                    return i0.CompareTo(i1, comp);
                                }
                            }
                            else
                            {
                                return tag1 - tag2;
                            }
                        }
                    }
                }
                /// <summary>
                /// Structural hash that combines the case number with the item's hash obtained
                /// through comp. For a MonitoringElement the seed is 0, so the result is
                /// -1640531527 + itemHash + ((0 &lt;&lt; 6) + (0 &gt;&gt; 2)), which is just
                /// -1640531527 + itemHash.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int GetHashCode(global::System.Collections.IEqualityComparer comp)
                {
                    if (this is null)
                    {
                        return 0;
                    }
                    else
                    {
                        int num = 0;
                        if (this is ElementType.MonitoringElement)
                        {
                            object thisDotMonitoringElement = ((ElementType.MonitoringElement)this);
                            num = 0;
                            int num1 = num;
                            InstrumentSettings.StateElement o = ((ElementType.MonitoringElement)thisDotMonitoringElement).item;
                            // The shift-and-add term folds the seed into the hash. With seed 0 it
                            // adds nothing, so this case differs from the other only through the
                            // item's hash and the other branch's seed.
                            num1 = -1640531527 + o.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2));
                            return num1;
                        }
                        else
                        {
                            object thisDotNotificationElement = ((ElementType.NotificationElement)this);
                            // Seed 1 for NotificationElement gives (1 << 6) + (1 >> 2) = 64 + 0,
                            // so the result is -1640531527 + itemHash + 64. That keeps it apart
                            // from a MonitoringElement whose item hashes to the same number.
                            num = 1;
                            int num2 = num;
                            Private.NotificationElement o2 = ((ElementType.NotificationElement)thisDotNotificationElement).item;
                            num2 = -1640531527 + o2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2));
                            return num2;
                        }
                    }
                }
                /// <summary>
                /// Sealed, so neither case can replace it. It hashes the items with the F# generic
                /// equality comparer, while Equals(object) below checks items through their own
                /// one-argument Equals.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// IStructuralEquatable entry point. It returns true only when obj is an
                /// ElementType of the same case whose item equals this item under comp. A null obj
                /// or any other type gives false instead of throwing.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
                {
                    if (this is null)
                    {
                        return obj is null;
                    }
                    else
                    {
                        // Uses as instead of a cast, so a foreign type leads to false here,
                        // whereas CompareTo(object, comp) throws for it.
                        ElementType? a = obj as ElementType;
                        if (!(a is null))
                        {
                            int tag1 = (this is ElementType.NotificationElement) ? 1: 0;
                            int tag2 = (a is ElementType.NotificationElement) ? 1: 0;
                            if (tag1 == tag2)
                            {
                                if (this is ElementType.MonitoringElement)
                                {
                                    object thisDotMonitoringElement = ((ElementType.MonitoringElement)this);
                                    object objDotMonitoringElement = ((ElementType.MonitoringElement)a);
                                    InstrumentSettings.StateElement i0 = ((ElementType.MonitoringElement)thisDotMonitoringElement).item;
                                    InstrumentSettings.StateElement i1 = ((ElementType.MonitoringElement)objDotMonitoringElement).item;
                                    return i0.Equals(i1, comp);
                                }
                                else
                                {
                                    object thisDotNotificationElement = ((ElementType.NotificationElement)this);
                                    object objDotNotificationElement = ((ElementType.NotificationElement)a);
                                    Private.NotificationElement i0 = ((ElementType.NotificationElement)thisDotNotificationElement).item;
                                    Private.NotificationElement i1 = ((ElementType.NotificationElement)objDotNotificationElement).item;
                                    return i0.Equals(i1, comp);
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                /// <summary>
                /// IEquatable entry point with the same null and case checks as above. The items
                /// are compared with their own one-argument Equals rather than a structural
                /// comparer, so the result depends on how StateElement and NotificationElement
                /// define that method.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public bool Equals(ElementType obj)
                {
                    if (this is null)
                    {
                        return obj is null;
                    }
                    else
                    {
                        if (obj is null)
                        {
                            return false;
                        }
                        else
                        {
                            int tag1 = (this is ElementType.NotificationElement) ? 1: 0;
                            int tag2 = (obj is ElementType.NotificationElement) ? 1: 0;
                            if (tag1 == tag2)
                            {
                                if (this is ElementType.MonitoringElement)
                                {
                                    object thisDotMonitoringElement = ((ElementType.MonitoringElement)this);
                                    object objDotMonitoringElement = ((ElementType.MonitoringElement)obj);
                                    return ((ElementType.MonitoringElement)thisDotMonitoringElement).item.Equals(((ElementType.MonitoringElement)objDotMonitoringElement).item);
                                }
                                else
                                {
                                    object thisDotNotificationElement = ((ElementType.NotificationElement)this);
                                    object objDotNotificationElement = ((ElementType.NotificationElement)obj);
                                    return ((ElementType.NotificationElement)thisDotNotificationElement).item.Equals(((ElementType.NotificationElement)objDotNotificationElement).item);
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                /// <summary>
                /// Overrides object.Equals. A null or non-ElementType argument gives false, and
                /// everything else goes to Equals(ElementType). It is sealed like GetHashCode, so
                /// both cases share one definition of equality.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public sealed override bool Equals(object obj)
                {
                    ElementType? a = obj as ElementType;
                    if (!(a is null))
                    {
                        return this.Equals(a);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Serializable]
            [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
            internal abstract partial class ElementCheckResult: global::System.IComparable, global::System.IComparable<ElementCheckResult>, global::System.IEquatable<ElementCheckResult>, global::System.Collections.IStructuralComparable, global::System.Collections.IStructuralEquatable
            {
                /// <summary>
                /// The single StateIsGood value, built once when the type is initialised. The
                /// StateIsGood property returns it, so that case is shared rather than allocated
                /// for each result.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static readonly ElementCheckResult _unique_StateIsGood = new ElementCheckResult._StateIsGood();
                /// <summary>
                /// Internal constructor with no fields. The case classes derive from it.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ElementCheckResult()
                {
                }
                /// <summary>
                /// Case checks are type tests, so they are true for any instance of the case class
                /// and not only for the shared StateIsGood object.
                /// </summary>
                internal bool IsStateIsGood
                {
                    [global::System.Diagnostics.DebuggerStepThrough]
                    get
                    {
                        if (this is ElementCheckResult._StateIsGood)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                /// <summary>
                /// True for MonitorStateIsBad values, such as those built by NewMonitorStateIsBad.
                /// </summary>
                internal bool IsMonitorStateIsBad
                {
                    [global::System.Diagnostics.DebuggerStepThrough]
                    get
                    {
                        if (this is ElementCheckResult.MonitorStateIsBad)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                /// <summary>
                /// True for NotificationStateIsBad values, such as those built by
                /// NewNotificationStateIsBad.
                /// </summary>
                internal bool IsNotificationStateIsBad
                {
                    [global::System.Diagnostics.DebuggerStepThrough]
                    get
                    {
                        if (this is ElementCheckResult.NotificationStateIsBad)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                /// <summary>
                /// Case number: 0 for StateIsGood, 1 for MonitorStateIsBad, 2 for
                /// NotificationStateIsBad. Any other subclass falls through to 0 and so hashes like
                /// StateIsGood.
                /// </summary>
                internal int Tag
                {
                    [global::System.Diagnostics.DebuggerStepThrough]
                    get
                    {
                        if (this is ElementCheckResult._StateIsGood)
                        {
                            return 0;
                        }
                        else
                        {
                            if (this is ElementCheckResult.MonitorStateIsBad)
                            {
                                return 1;
                            }
                            else
                            {
                                if (this is ElementCheckResult.NotificationStateIsBad)
                                {
                                    return 2;
                                }
                                else
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// Returns the cached instance, so every StateIsGood obtained here is the same
                /// reference. The Is properties and Tag still test the type, not the reference.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static ElementCheckResult StateIsGood { [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]                get
                    {
                        return _unique_StateIsGood;
                    } }
                /// <summary>
                /// Builds a result that carries only the message. Its case number is 1.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                internal static ElementCheckResult NewMonitorStateIsBad(StateMonitor.StateBadMsg item)
                {
                    return new ElementCheckResult.MonitorStateIsBad(item);
                }
                /// <summary>
                /// Builds a result with the message as item1 and the notification element as item2.
                /// Ordering compares item1 first and falls back to item2, while hashing mixes in
                /// item2 first.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                internal static ElementCheckResult NewNotificationStateIsBad(StateMonitor.StateBadMsg item1, Private.NotificationElement item2)
                {
                    return new ElementCheckResult.NotificationStateIsBad(item1, item2);
                }
                /// <summary>
                /// Debugger text for every result case, produced by F# structured printf with the
                /// flags in the format string below.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                [return: global::System.Diagnostics.CodeAnalysis.MaybeNull]
                [global::System.Runtime.CompilerServices.SpecialName]
                internal object __DebugDisplay()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ElementCheckResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ElementCheckResult, string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
                }
                /// <summary>
                /// Formats directly with %A structured printing, unlike ElementType.ToString, which
                /// goes through Printing.show. The debugger text uses a different format with extra
                /// flags.
                /// </summary>
                [global::System.Diagnostics.DebuggerHidden]
                public override string ToString()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ElementCheckResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ElementCheckResult, string>,global::Microsoft.FSharp.Core.Unit,string,string,ElementCheckResult>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Ordering by case number first: StateIsGood (0) &lt; MonitorStateIsBad (1) &lt;
                /// NotificationStateIsBad (2). Example: StateIsGood against a
                /// NotificationStateIsBad gives 0 - 2 = -2, so callers should test only the sign,
                /// not compare with -1.
                /// </summary>
                public int CompareTo(ElementCheckResult obj)
                {
                    if (this is null)
                    {
                        if (!(obj is null))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (obj is null)
                        {
                            return 1;
                        }
                        else
                        {
                            // Tags are worked out here by type tests rather than read from Tag,
                            // but they follow the same numbering.
                            int tag1 = (this is ElementCheckResult.NotificationStateIsBad) ? 2: ((this is ElementCheckResult.MonitorStateIsBad) ? 1: 0);
                            int tag2 = (obj is ElementCheckResult.NotificationStateIsBad) ? 2: ((obj is ElementCheckResult.MonitorStateIsBad) ? 1: 0);
                            if (tag1 == tag2)
                            {
                                if (this is ElementCheckResult.MonitorStateIsBad)
                                {
                                    object thisDotMonitorStateIsBad = ((ElementCheckResult.MonitorStateIsBad)this);
                                    object objDotMonitorStateIsBad = ((ElementCheckResult.MonitorStateIsBad)obj);
                                    // The message comparison uses the F# generic comparer, as does
                                    // every item comparison in this overload.
                                    System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    StateMonitor.StateBadMsg i0 = ((ElementCheckResult.MonitorStateIsBad)thisDotMonitorStateIsBad).item;
                                    StateMonitor.StateBadMsg i1 = ((ElementCheckResult.MonitorStateIsBad)objDotMonitorStateIsBad).item;
                                    return i0.CompareTo(i1, comp);
                                }
                                else
                                {
                                    if (this is ElementCheckResult.NotificationStateIsBad)
                                    {
                                        object thisDotNotificationStateIsBad = ((ElementCheckResult.NotificationStateIsBad)this);
                                        object objDotNotificationStateIsBad = ((ElementCheckResult.NotificationStateIsBad)obj);
                                        System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                        StateMonitor.StateBadMsg i01 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item1;
                                        StateMonitor.StateBadMsg i11 = ((ElementCheckResult.NotificationStateIsBad)objDotNotificationStateIsBad).item1;
                                        // Lexicographic order: the messages decide unless they
                                        // compare equal, and only then are the notification
                                        // elements compared.
                                        int compareTo = i01.CompareTo(i11, comp);
                                        // Both nonzero signs return compareTo unchanged. The two
                                        // tests together only let a zero fall through to the
                                        // second field.
                                        if (compareTo < 0)
                                        {
                                            return compareTo;
                                        }
                                        if (compareTo > 0)
                                        {
                                            return compareTo;
                                        }
                                        else
                                        {
                                            // A tie on the message is settled by the notification
                                            // elements, again through the F# generic comparer.
                                            System.Collections.IComparer comp2 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                            Private.NotificationElement i02 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item2;
                                            Private.NotificationElement i12 = ((ElementCheckResult.NotificationStateIsBad)objDotNotificationStateIsBad).item2;
                                            return i02.CompareTo(i12, comp2);
                                        }
                                    }
                                    else
                                    {
                                        // Both operands are tag 0 (StateIsGood), which carries no
                                        // fields, so they are equal.
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                // Different cases, so the result is the tag difference, anywhere
                                // from -2 to 2.
                                return tag1 - tag2;
                            }
                        }
                    }
                }
                /// <summary>
                /// Non-generic IComparable entry point. Any other type throws InvalidCastException
                /// at the cast, and a null obj sorts before this because the result is 1.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int CompareTo(object obj)
                {
                    return this.CompareTo((ElementCheckResult)obj);
                }
                /// <summary>
                /// IStructuralComparable entry point. It orders like CompareTo(ElementCheckResult)
                /// but hands the caller's comparer to every field comparison.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int CompareTo(object obj, global::System.Collections.IComparer comp)
                {
                    // Casts before the null and tag checks, so a foreign type throws before
                    // anything is compared.
                    ElementCheckResult objTemp = (ElementCheckResult)obj;
                    if (this is null)
                    {
                        if (!(objTemp is null))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (objTemp is null)
                        {
                            return 1;
                        }
                        else
                        {
                            int tag1 = (this is ElementCheckResult.NotificationStateIsBad) ? 2: ((this is ElementCheckResult.MonitorStateIsBad) ? 1: 0);
                            int tag2 = (objTemp is ElementCheckResult.NotificationStateIsBad) ? 2: ((objTemp is ElementCheckResult.MonitorStateIsBad) ? 1: 0);
                            if (tag1 == tag2)
                            {
                                if (this is ElementCheckResult.MonitorStateIsBad)
                                {
                                    object thisDotMonitorStateIsBad = ((ElementCheckResult.MonitorStateIsBad)this);
                                    object objDotMonitorStateIsBad = ((ElementCheckResult.MonitorStateIsBad)objTemp);
                                    StateMonitor.StateBadMsg i0 = ((ElementCheckResult.MonitorStateIsBad)thisDotMonitorStateIsBad).item;
                                    StateMonitor.StateBadMsg i1 = ((ElementCheckResult.MonitorStateIsBad)objDotMonitorStateIsBad).item;
                                    return i0.CompareTo(i1, comp);
                                }
                                else
                                {
                                    if (this is ElementCheckResult.NotificationStateIsBad)
                                    {
                                        object thisDotNotificationStateIsBad = ((ElementCheckResult.NotificationStateIsBad)this);
                                        object objDotNotificationStateIsBad = ((ElementCheckResult.NotificationStateIsBad)objTemp);
                                        StateMonitor.StateBadMsg i01 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item1;
                                        StateMonitor.StateBadMsg i11 = ((ElementCheckResult.NotificationStateIsBad)objDotNotificationStateIsBad).item1;
                                        // comp is used for both the message and the element here,
                                        // while CompareTo(ElementCheckResult) always uses the F#
                                        // generic comparer.
                                        int compareTo = i01.CompareTo(i11, comp);
                                        if (compareTo < 0)
                                        {
                                            return compareTo;
                                        }
                                        if (compareTo > 0)
                                        {
                                            return compareTo;
                                        }
                                        else
                                        {
                                            Private.NotificationElement i02 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item2;
                                            Private.NotificationElement i12 = ((ElementCheckResult.NotificationStateIsBad)objDotNotificationStateIsBad).item2;
                                            return i02.CompareTo(i12, comp);
                                        }
                                    }
                                    else
                                    {
                                        // Two tag-0 values have nothing to compare and are equal.
                                        return 0;
                                    }
                                }
                            }
                            else
                            {
                                return tag1 - tag2;
                            }
                        }
                    }
                }
                /// <summary>
                /// Per-case hash. MonitorStateIsBad seeds with 1 and mixes in the message hash.
                /// NotificationStateIsBad seeds with 2, mixes in item2 and then item1. StateIsGood
                /// returns Tag, which is 0.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public int GetHashCode(global::System.Collections.IEqualityComparer comp)
                {
                    if (this is null)
                    {
                        return 0;
                    }
                    else
                    {
                        int num = 0;
                        if (this is ElementCheckResult.MonitorStateIsBad)
                        {
                            object thisDotMonitorStateIsBad = ((ElementCheckResult.MonitorStateIsBad)this);
                            // Seed 1 gives -1640531527 + msgHash + ((1 << 6) + (1 >> 2)), which is
                            // -1640531527 + msgHash + 64.
                            num = 1;
                            int num1 = num;
                            StateMonitor.StateBadMsg o = ((ElementCheckResult.MonitorStateIsBad)thisDotMonitorStateIsBad).item;
                            num1 = -1640531527 + o.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2));
                            return num1;
                        }
                        else
                        {
                            if (this is ElementCheckResult.NotificationStateIsBad)
                            {
                                object thisDotNotificationStateIsBad = ((ElementCheckResult.NotificationStateIsBad)this);
                                // Seed 2 makes the first step -1640531527 + item2Hash + (128 + 0).
                                // That whole value becomes the seed for the step with item1, so
                                // swapping the two fields' hashes changes the result.
                                num = 2;
                                int num2 = num;
                                Private.NotificationElement o2 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item2;
                                num2 = -1640531527 + o2.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2));
                                StateMonitor.StateBadMsg o3 = ((ElementCheckResult.NotificationStateIsBad)thisDotNotificationStateIsBad).item1;
                                num2 = -1640531527 + o3.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2));
                                return num2;
                            }
                            else
                            {
                                // No fields to mix, so StateIsGood and any other tag-0 instance
                                // hash to Tag, which is 0.
                                return this.Tag;
                            }
                        }
                    }
                }
                /// <summary>
                /// Sealed so that every case shares one hash. It hashes the carried values with the
                /// F# generic equality comparer.
                /// </summary>
                [global::System.Diagnostics.DebuggerStepThrough]
                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }
            }
        }
    }
}
