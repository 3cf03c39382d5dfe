/*
 * Defines a closed set of four analytics request messages (click, page change, heatmap query,
 * user-flow query) as one abstract base with one nested subclass per case, following the F# union
 * pattern from FSharp.Core. Each subclass passes a fixed tag to the base constructor and holds
 * only readonly fields. Ordering, hashing and equality all switch on the tag and then visit the
 * same per-case fields, so two messages are equal exactly when their tag and every field match.
 * Each operation has an overload that takes a caller-supplied comparer, used only for the nested
 * Page and HeatmapCoordinate values, and one that uses default behaviour.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class AnalyticsStoreRequestMsg : IEquatable<AnalyticsStoreRequestMsg>, IStructuralEquatable, IComparable<AnalyticsStoreRequestMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders messages first by case tag, then field by field in declaration order,
            /// stopping at the first field that differs. Nested Page and HeatmapCoordinate values
            /// are compared through the F# generic comparer rather than a caller-supplied one.
            /// </summary>
            public int CompareTo(AnalyticsStoreRequestMsg obj)
            {
                // A null argument sorts before any instance, so this always compares greater than
                // null.
                if (obj == null)
                {
                    return 1;
                }
                if (_tag != obj._tag)
                {
                    // Tags are small (0 to 3), so subtraction cannot overflow and orders cases by
                    // tag. For example, a RecordClick (tag 0) against a GetUserFlow (tag 3)
                    // returns -3.
                    return _tag - obj._tag;
                }
                // FSharp.Core's structural comparer is passed into the nested CompareTo calls so
                // Page and HeatmapCoordinate compare by content.
                IComparer comparer = LanguagePrimitives.GenericComparer;
                int result;
                switch (Tag)
                {
                    // RecordPageChange sorts by from, then to, then mobile; a later field only
                    // matters when all earlier ones tie.
                    case 1:
                    {
                        var self = (RecordPageChange)this;
                        var other = (RecordPageChange)obj;
                        result = self._from.CompareTo(other._from, comparer);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = self._to.CompareTo(other._to, comparer);
                        if (result != 0)
                        {
                            return result;
                        }
                        // Booleans map to 0 or 1 so false sorts before true: true against false
                        // gives 1 - 0 = 1.
                        return (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                    }
                    // GetHeatmap sorts by page, then mobile, then clientId.
                    case 2:
                    {
                        var self = (GetHeatmap)this;
                        var other = (GetHeatmap)obj;
                        result = self._page.CompareTo(other._page, comparer);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                        if (result != 0)
                        {
                            return result;
                        }
                        // Yields -1, 0 or 1 without subtracting the ints themselves, which could
                        // overflow for extreme values. For clientId 5 against 9 this gives 0 - 1 =
                        // -1.
                        return (self._clientId > other._clientId ? 1 : 0) - (self._clientId < other._clientId ? 1 : 0);
                    }
                    // GetUserFlow carries no page, so ordering rests on mobile and then clientId
                    // only.
                    case 3:
                    {
                        var self = (GetUserFlow)this;
                        var other = (GetUserFlow)obj;
                        result = (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._clientId > other._clientId ? 1 : 0) - (self._clientId < other._clientId ? 1 : 0);
                    }
                    // Tag 0 lands here, as does any tag outside 1 to 3, and is handled as
                    // RecordClick: page, then heatmapCoordinate, then mobile.
                    default:
                    {
                        var self = (RecordClick)this;
                        var other = (RecordClick)obj;
                        result = self._page.CompareTo(other._page, comparer);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = self._heatmapCoordinate.CompareTo(other._heatmapCoordinate, comparer);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null argument of any other type. A
            /// null argument casts to null and so compares as greater.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((AnalyticsStoreRequestMsg)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but the caller's comparer is handed down to
            /// the Page and HeatmapCoordinate comparisons instead of the F# generic comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // Like the untyped overload, a non-null argument of another type makes this cast
                // throw.
                var msg = (AnalyticsStoreRequestMsg)obj;
                if (msg == null)
                {
                    return 1;
                }
                if (_tag != msg._tag)
                {
                    return _tag - msg._tag;
                }
                int result;
                switch (Tag)
                {
                    case 1:
                    {
                        var self = (RecordPageChange)this;
                        var other = (RecordPageChange)msg;
                        // comp reaches the nested values here; booleans and ints below are
                        // compared directly and ignore it.
                        result = self._from.CompareTo(other._from, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = self._to.CompareTo(other._to, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                    }
                    case 2:
                    {
                        var self = (GetHeatmap)this;
                        var other = (GetHeatmap)msg;
                        result = self._page.CompareTo(other._page, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._clientId > other._clientId ? 1 : 0) - (self._clientId < other._clientId ? 1 : 0);
                    }
                    case 3:
                    {
                        var self = (GetUserFlow)this;
                        var other = (GetUserFlow)msg;
                        result = (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._clientId > other._clientId ? 1 : 0) - (self._clientId < other._clientId ? 1 : 0);
                    }
                    default:
                    {
                        var self = (RecordClick)this;
                        var other = (RecordClick)msg;
                        result = self._page.CompareTo(other._page, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        result = self._heatmapCoordinate.CompareTo(other._heatmapCoordinate, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return (self._mobile ? 1 : 0) - (other._mobile ? 1 : 0);
                    }
                }
            }

            /// <summary>
            /// Folds the tag and then the case's fields, last declared field first, into one int.
            /// Each step shifts the running hash left by 6 and right by 2, adds the field's hash,
            /// then adds a fixed constant. Arithmetic wraps silently in C#'s default unchecked
            /// context. The fields mixed in match those used by Equals, so equal messages hash
            /// alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash;
                switch (Tag)
                {
                    case 1:
                    {
                        var self = (RecordPageChange)this;
                        // Seeding with the tag keeps cases with identical field values from
                        // sharing a starting point.
                        hash = 1;
                        // A boolean contributes 0 or 1; the running hash's shifted copies spread
                        // the previous state before the next field is added.
                        hash = -1640531527 + ((self._mobile ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self._to.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self._from.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 2:
                    {
                        var self = (GetHeatmap)this;
                        hash = 2;
                        // An int field is added as-is. For clientId 5 and seed 2 this step gives
                        // -1640531527 + (5 + (128 + 0)) = -1640531394.
                        hash = -1640531527 + (self._clientId + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + ((self._mobile ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                        // Page's hash is taken through comp, so it stays consistent with whichever
                        // comparer the caller uses for equality.
                        hash = -1640531527 + (self._page.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case 3:
                    {
                        var self = (GetUserFlow)this;
                        hash = 3;
                        hash = -1640531527 + (self._clientId + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + ((self._mobile ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    default:
                    {
                        var self = (RecordClick)this;
                        // RecordClick seeds with 0, its tag, matching the seed pattern of the
                        // other cases.
                        hash = 0;
                        hash = -1640531527 + ((self._mobile ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self._heatmapCoordinate.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self._page.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                }
            }

            /// <summary>
            /// Sealed, so no case subclass can replace hashing; it uses FSharp.Core's generic
            /// equality comparer for the nested values.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality using the caller's comparer for Page and HeatmapCoordinate.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Unlike CompareTo, a value of another type, or null, yields false instead of
                // throwing.
                var msg = obj as AnalyticsStoreRequestMsg;
                if (msg == null)
                {
                    return false;
                }
                // Different tags mean different cases, so fields are never compared across cases.
                if (_tag != msg._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 1:
                    {
                        var self = (RecordPageChange)this;
                        var other = (RecordPageChange)msg;
                        // The && chain stops at the first unequal field, in declaration order.
                        return self._from.Equals(other._from, comp)
                            && self._to.Equals(other._to, comp)
                            && self._mobile == other._mobile;
                    }
                    case 2:
                    {
                        var self = (GetHeatmap)this;
                        var other = (GetHeatmap)msg;
                        return self._page.Equals(other._page, comp)
                            && self._mobile == other._mobile
                            && self._clientId == other._clientId;
                    }
                    case 3:
                    {
                        var self = (GetUserFlow)this;
                        var other = (GetUserFlow)msg;
                        // GetUserFlow has only two fields, so equality needs just mobile and
                        // clientId.
                        return self._mobile == other._mobile && self._clientId == other._clientId;
                    }
                    // Tag 0 and any unlisted tag are handled as RecordClick.
                    default:
                    {
                        var self = (RecordClick)this;
                        var other = (RecordClick)msg;
                        return self._page.Equals(other._page, comp)
                            && self._heatmapCoordinate.Equals(other._heatmapCoordinate, comp)
                            && self._mobile == other._mobile;
                    }
                }
            }

            /// <summary>
            /// Same field set as the comparer overload, but Page and HeatmapCoordinate are checked
            /// with their own Equals and no comparer.
            /// </summary>
            public bool Equals(AnalyticsStoreRequestMsg obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (_tag != obj._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 1:
                    {
                        var self = (RecordPageChange)this;
                        var other = (RecordPageChange)obj;
                        // No comparer is passed here, so the nested types' default equality
                        // decides.
                        return self._from.Equals(other._from)
                            && self._to.Equals(other._to)
                            && self._mobile == other._mobile;
                    }
                    case 2:
                    {
                        var self = (GetHeatmap)this;
                        var other = (GetHeatmap)obj;
                        return self._page.Equals(other._page)
                            && self._mobile == other._mobile
                            && self._clientId == other._clientId;
                    }
                    case 3:
                    {
                        var self = (GetUserFlow)this;
                        var other = (GetUserFlow)obj;
                        return self._mobile == other._mobile && self._clientId == other._clientId;
                    }
                    default:
                    {
                        var self = (RecordClick)this;
                        var other = (RecordClick)obj;
                        return self._page.Equals(other._page)
                            && self._heatmapCoordinate.Equals(other._heatmapCoordinate)
                            && self._mobile == other._mobile;
                    }
                }
            }

            /// <summary>
            /// Sealed and delegates to the typed Equals; anything that is not an
            /// AnalyticsStoreRequestMsg is unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var msg = obj as AnalyticsStoreRequestMsg;
                if (msg != null)
                {
                    return Equals(msg);
                }
                return false;
            }

            /// <summary>
            /// Case with tag 0: a click on a page at a heatmap coordinate, flagged mobile or not.
            /// DebuggerDisplay shows __DebugDisplay() output without quotes, and RecordClickProxy
            /// supplies the debugger's expanded view.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(RecordClickProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RecordClick : AnalyticsStoreRequestMsg
            {
                /// <summary>
                /// Backing fields are hidden in the debugger; the public properties below are shown
                /// in their place.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Page _page;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly HeatmapCoordinate _heatmapCoordinate;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool _mobile;

                /// <summary>
                /// The constructor is internal, so only this assembly can create the case. base(0)
                /// supplies the tag every switch above maps to RecordClick.
                /// </summary>
                [DebuggerNonUserCode]
                internal RecordClick(Page _page, HeatmapCoordinate _heatmapCoordinate, bool _mobile) : base(0)
                {
                    this._page = _page;
                    this._heatmapCoordinate = _heatmapCoordinate;
                    this._mobile = _mobile;
                }

                /// <summary>
                /// FSharp.Core mapping attribute marking this property as field 0 of union case 0;
                /// the two numbers must match the case tag and the field's position.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Page page
                {
                    [DebuggerNonUserCode]
                    get { return _page; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public HeatmapCoordinate heatmapCoordinate
                {
                    [DebuggerNonUserCode]
                    get { return _heatmapCoordinate; }
                }

                /// <summary>
                /// Field 2 of case 0; changing a field's position requires updating this index and
                /// the comparison, hash and equality orderings together.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public bool mobile
                {
                    [DebuggerNonUserCode]
                    get { return _mobile; }
                }
            }

            /// <summary>
            /// Case with tag 1: a move from one page to another, with the mobile flag.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(aey))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RecordPageChange : AnalyticsStoreRequestMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Page _from;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Page _to;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool _mobile;

                /// <summary>
                /// base(1) sets the tag read by the switches' case 1 branches.
                /// </summary>
                [DebuggerNonUserCode]
                internal RecordPageChange(Page _from, Page to, bool _mobile) : base(1)
                {
                    this._from = _from;
                    // The parameter is named to without an underscore, so this assignment needs no
                    // this qualifier.
                    _to = to;
                    this._mobile = _mobile;
                }

                /// <summary>
                /// Marks this property as field 0 of union case 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public Page from
                {
                    [DebuggerNonUserCode]
                    get { return _from; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public Page to
                {
                    [DebuggerNonUserCode]
                    get { return _to; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                [DebuggerNonUserCode]
                public bool mobile
                {
                    [DebuggerNonUserCode]
                    get { return _mobile; }
                }
            }

            /// <summary>
            /// Case with tag 2: a heatmap query for a page, split by mobile, for a given client id.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(aez))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class GetHeatmap : AnalyticsStoreRequestMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Page _page;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool _mobile;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _clientId;

                /// <summary>
                /// base(2) sets the tag that routes this instance to the case 2 branches.
                /// </summary>
                [DebuggerNonUserCode]
                internal GetHeatmap(Page _page, bool _mobile, int _clientId) : base(2)
                {
                    this._page = _page;
                    this._mobile = _mobile;
                    this._clientId = _clientId;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public Page page
                {
                    [DebuggerNonUserCode]
                    get { return _page; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public bool mobile
                {
                    [DebuggerNonUserCode]
                    get { return _mobile; }
                }

                /// <summary>
                /// Field 2 of case 2; clientId is the last field, so it only breaks ties in
                /// ordering.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
                [DebuggerNonUserCode]
                public int clientId
                {
                    [DebuggerNonUserCode]
                    get { return _clientId; }
                }
            }

            /// <summary>
            /// Case with tag 3: a user-flow query with only a mobile flag and a client id.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(afa))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class GetUserFlow : AnalyticsStoreRequestMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool _mobile;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _clientId;

                /// <summary>
                /// base(3) sets the tag that routes this instance to the case 3 branches.
                /// </summary>
                [DebuggerNonUserCode]
                internal GetUserFlow(bool _mobile, int _clientId) : base(3)
                {
                    this._mobile = _mobile;
                    this._clientId = _clientId;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public bool mobile
                {
                    [DebuggerNonUserCode]
                    get { return _mobile; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                [DebuggerNonUserCode]
                public int clientId
                {
                    [DebuggerNonUserCode]
                    get { return _clientId; }
                }
            }

            internal partial class RecordClickProxy
            {
                /// <summary>
                /// Debugger view for RecordClick, named in its DebuggerTypeProxy attribute; it
                /// reads the wrapped instance's fields directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal RecordClick _obj;

                /// <summary>
                /// The debugger passes the inspected RecordClick into this constructor.
                /// </summary>
                [DebuggerNonUserCode]
                public RecordClickProxy(RecordClick obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Surfaces the wrapped click's page under the same field mapping as
                /// RecordClick.page.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public Page page
                {
                    [DebuggerNonUserCode]
                    get { return _obj._page; }
                }

                /// <summary>
                /// Surfaces the wrapped click's heatmap coordinate, mapped as field 1 of case 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public HeatmapCoordinate heatmapCoordinate
                {
                    [DebuggerNonUserCode]
                    get { return _obj._heatmapCoordinate; }
                }
            }
        }
    }
}
