/*
 * Gives the ClientMsg union structural equality, ordering and hashing, where each case class
 * passes its own tag to the base constructor and carries its own readonly fields. Every method
 * checks the tags first. Only when the two tags match does it cast both sides to that case class
 * and compare fields in a fixed order, returning at the first difference. The two Equals overloads
 * and CompareTo visit the same fields, and GetHashCode mixes those same fields, so values that
 * Equals calls equal hash alike as long as the nested item types keep that rule too. The
 * Challenge, RegistrationNeeded and AdvancedSettingsStoreResponse case classes below hold the data
 * these methods read.
 */
namespace TORRETO.FablePoc.WebGateway
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;

    public static partial class Shared
    {
        public partial class ClientMsg : IEquatable<ClientMsg>, IStructuralEquatable, IComparable<ClientMsg>, System.IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders two messages by tag first and then by the fields of their shared case. The
            /// comparer is only handed on to nested item comparisons; ints and strings are compared
            /// directly, so the comparer has no effect on Challenge, RegistrationNeeded or
            /// CatastrophicError values.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast runs before any null check. A null obj casts to null without trouble,
                // but an object that is neither null nor a ClientMsg throws InvalidCastException
                // here, unlike the Equals overloads, which return false for such input.
                var oth = ((ClientMsg)obj);
                // Null handling gives null the lowest rank: a non-null value against null returns
                // 1, null against a non-null value returns -1, and null against null returns 0.
                if (!ReferenceEquals(this, null))
                {
                    if (!ReferenceEquals(obj, null))
                    {
                        var tmp0 = _tag;
                        var tmp1 = oth._tag;
                        // The switch runs only when both tags match. Every branch inside it
                        // returns, the default included, so the statement after the switch is
                        // reached only for differing tags.
                        if (tmp0 == tmp1) { switch (Tag)
                        {
                            case 0:
                                {
                                    var tmp2 = (Challenge)(this);
                                    var tmp3 = (Challenge)(oth);
                                    var tmp4 = 0;
                                    var tmp5 = tmp2.index;
                                    var tmp6 = tmp3.index;
                                    // This form gives exactly -1, 0 or 1 and cannot overflow the
                                    // way plain subtraction of two ints could. For example, index
                                    // 3 against 7 gives 0 - 1 = -1, and 7 against 3 gives 1 - 0 =
                                    // 1.
                                    tmp4 = ((tmp5 > tmp6) ? 1 : 0) - ((tmp5 < tmp6) ? 1 : 0);
                                    // A nonzero index result ends the comparison at once. Only
                                    // equal indexes go on to the next key, so Challenge sorts by
                                    // index, then guid, then serverIp, then port.
                                    if ((tmp4 < 0))
                                    {
                                        return tmp4;
                                    }
                                    else
                                    {
                                        if ((0 < tmp4))
                                        {
                                            return tmp4;
                                        }
                                        else
                                        {
                                            // CompareOrdinal compares by character code,
                                            // independent of culture, and puts a null string
                                            // before any non-null one. Its result can be any
                                            // negative or positive number, not only -1 or 1, so
                                            // callers must test only the sign. The variable that
                                            // held an index is reused here for this result.
                                            tmp5 = global::System.String.CompareOrdinal(tmp2.guid, tmp3.guid);
                                            if ((tmp5 < 0))
                                            {
                                                return tmp5;
                                            }
                                            else
                                            {
                                                if ((0 < tmp5))
                                                {
                                                    return tmp5;
                                                }
                                                else
                                                {
                                                    // This step is reached only when index and guid are
                                                    // both equal, and it settles the order by serverIp,
                                                    // ordinally.
                                                    tmp6 = global::System.String.CompareOrdinal(tmp2.serverIp, tmp3.serverIp);
                                                    if ((tmp6 < 0))
                                                    {
                                                        return tmp6;
                                                    }
                                                    else
                                                    {
                                                        if ((0 < tmp6))
                                                        {
                                                            return tmp6;
                                                        }
                                                        else
                                                        {
                                                            var tmp7 = tmp2.port;
                                                            var tmp8 = tmp3.port;
                                                            // Port is the last key. Two Challenge values that
                                                            // tie here agree on all four fields and compare as
                                                            // 0.
                                                            return ((tmp7 > tmp8) ? 1 : 0) - ((tmp7 < tmp8) ? 1 : 0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            case 1:
                                {
                                    var tmp9 = (RegistrationNeeded)(this);
                                    var tmp10 = (RegistrationNeeded)(oth);
                                    var tmp11 = 0;
                                    // RegistrationNeeded orders by serverIp first, ordinally, and
                                    // looks at port only when the serverIp strings are equal.
                                    tmp11 = global::System.String.CompareOrdinal(tmp9.serverIp, tmp10.serverIp);
                                    if ((tmp11 < 0))
                                    {
                                        return tmp11;
                                    }
                                    else
                                    {
                                        if ((0 < tmp11))
                                        {
                                            return tmp11;
                                        }
                                        else
                                        {
                                            var tmp12 = tmp9.port;
                                            var tmp13 = tmp10.port;
                                            // This uses the same sign form as the index step, so
                                            // port 80 against 443 gives -1 without any
                                            // subtraction.
                                            return ((tmp12 > tmp13) ? 1 : 0) - ((tmp12 < tmp13) ? 1 : 0);
                                        }
                                    }
                                }
                            case 3:
                                {
                                    var tmp14 = (AdvancedSettingsStoreResponse)(this);
                                    var tmp15 = (AdvancedSettingsStoreResponse)(oth);
                                    // Each store-response case hands the whole comparison to its
                                    // single item, passing the comparer on. The result is whatever
                                    // that item type's CompareTo(object, IComparer) returns.
                                    return (tmp14.item).CompareTo(tmp15.item, comp);
                                }
                            case 4:
                                {
                                    var tmp16 = (AnalyticsStoreResponse)(this);
                                    var tmp17 = (AnalyticsStoreResponse)(oth);
                                    return (tmp16.item).CompareTo(tmp17.item, comp);
                                }
                            case 5:
                                {
                                    var tmp18 = (ClientStoreResponse)(this);
                                    var tmp19 = (ClientStoreResponse)(oth);
                                    return (tmp18.item).CompareTo(tmp19.item, comp);
                                }
                            case 6:
                                {
                                    var tmp20 = (ExperimentStoreResponse)(this);
                                    var tmp21 = (ExperimentStoreResponse)(oth);
                                    return (tmp20.item).CompareTo(tmp21.item, comp);
                                }
                            case 7:
                                {
                                    var tmp22 = (ExportStoreResponse)(this);
                                    var tmp23 = (ExportStoreResponse)(oth);
                                    return (tmp22.item).CompareTo(tmp23.item, comp);
                                }
                            case 8:
                                {
                                    var tmp24 = (InstrumentStoreResponse)(this);
                                    var tmp25 = (InstrumentStoreResponse)(oth);
                                    return (tmp24.item).CompareTo(tmp25.item, comp);
                                }
                            case 9:
                                {
                                    var tmp26 = (PresetStoreResponse)(this);
                                    var tmp27 = (PresetStoreResponse)(oth);
                                    return (tmp26.item).CompareTo(tmp27.item, comp);
                                }
                            case 10:
                                {
                                    var tmp28 = (ResultStoreResponse)(this);
                                    var tmp29 = (ResultStoreResponse)(oth);
                                    return (tmp28.item).CompareTo(tmp29.item, comp);
                                }
                            case 11:
                                {
                                    var tmp30 = (WorkflowStoreResponse)(this);
                                    var tmp31 = (WorkflowStoreResponse)(oth);
                                    return (tmp30.item).CompareTo(tmp31.item, comp);
                                }
                            case 12:
                                {
                                    var tmp32 = (CatastrophicError)(this);
                                    var tmp33 = (CatastrophicError)(oth);
                                    // CatastrophicError has a single key, and its details strings
                                    // are compared ordinally.
                                    return global::System.String.CompareOrdinal(tmp32.details, tmp33.details);
                                }
                            // Two values that share a tag not listed above compare as 0, because
                            // no fields of theirs are looked at.
                            default:
                                { return 0; }
                        } }
                        // Differing tags are ordered by tag difference, so a RegistrationNeeded
                        // (tag 1) against a ClientStoreResponse (tag 5) gives 1 - 5 = -4. Only the
                        // sign is meaningful.
                        return (tmp0 - tmp1);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (!ReferenceEquals(obj, null))
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Builds a hash by seeding with the case's tag and then folding in each field with one
            /// mixing step. Challenge fields are folded in the reverse of their comparison order:
            /// port, serverIp, guid, index. The comparer reaches only the nested items; strings use
            /// their own GetHashCode.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {

                // A null instance hashes to 0, which matches the null branches of the Equals
                // overloads.
                if (!ReferenceEquals(this, null))
                {
                    int combinedHash = 0;
                    
                    { switch (Tag)
                    {
                        case 0:
                            {
                                var tmp2 = (Challenge)(this);
                                // Seeding with the tag makes two different cases with
                                // equal-looking fields usually hash differently. For Challenge the
                                // tag and seed are both 0.
                                combinedHash = 0;
                                // Each step computes constant + (fieldHash + (h << 6) + (h >> 2)).
                                // With seed 0 the shifts add nothing, so port 8080 gives
                                // -1640531527 + 8080 = -1640523447 as the new h.
                                combinedHash = (-1640531527 + (tmp2.port + ((combinedHash << 6) + (combinedHash >> 2))));
                                // A null serverIp adds 0 instead of calling GetHashCode, so a null
                                // field never throws here.
                                combinedHash = (-1640531527 + ((((object)tmp2.serverIp is null) ? 0 : ((object)tmp2.serverIp).GetHashCode()) + ((combinedHash << 6) + (combinedHash >> 2))));
                                combinedHash = (-1640531527 + ((((object)tmp2.guid is null) ? 0 : ((object)tmp2.guid).GetHashCode()) + ((combinedHash << 6) + (combinedHash >> 2))));
                                combinedHash = (-1640531527 + (tmp2.index + ((combinedHash << 6) + (combinedHash >> 2))));
                                return combinedHash;
                            }
                        case 1:
                            {
                                var tmp3 = (RegistrationNeeded)(this);
                                combinedHash = 1;
                                // With seed 1, h << 6 is 64 and h >> 2 is 0. For port 80 the step
                                // gives -1640531527 + (80 + 64) = -1640531383.
                                combinedHash = (-1640531527 + (tmp3.port + ((combinedHash << 6) + (combinedHash >> 2))));
                                // The serverIp string is folded in after port, and a null string
                                // adds 0.
                                combinedHash = (-1640531527 + ((((object)tmp3.serverIp is null) ? 0 : ((object)tmp3.serverIp).GetHashCode()) + ((combinedHash << 6) + (combinedHash >> 2))));
                                return combinedHash;
                            }
                        case 3:
                            {
                                var tmp4 = (AdvancedSettingsStoreResponse)(this);
                                combinedHash = 3;
                                // Each store-response case folds a single value, the item's own
                                // GetHashCode with the comparer, into the tag seed. The hash is
                                // only as good as that item type's hashing.
                                combinedHash = (-1640531527 + ((tmp4.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 4:
                            {
                                var tmp5 = (AnalyticsStoreResponse)(this);
                                combinedHash = 4;
                                combinedHash = (-1640531527 + ((tmp5.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 5:
                            {
                                var tmp6 = (ClientStoreResponse)(this);
                                combinedHash = 5;
                                combinedHash = (-1640531527 + ((tmp6.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 6:
                            {
                                var tmp7 = (ExperimentStoreResponse)(this);
                                combinedHash = 6;
                                combinedHash = (-1640531527 + ((tmp7.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 7:
                            {
                                var tmp8 = (ExportStoreResponse)(this);
                                combinedHash = 7;
                                combinedHash = (-1640531527 + ((tmp8.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 8:
                            {
                                var tmp9 = (InstrumentStoreResponse)(this);
                                combinedHash = 8;
                                combinedHash = (-1640531527 + ((tmp9.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 9:
                            {
                                var tmp10 = (PresetStoreResponse)(this);
                                combinedHash = 9;
                                combinedHash = (-1640531527 + ((tmp10.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 10:
                            {
                                var tmp11 = (ResultStoreResponse)(this);
                                combinedHash = 10;
                                combinedHash = (-1640531527 + ((tmp11.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 11:
                            {
                                var tmp12 = (WorkflowStoreResponse)(this);
                                combinedHash = 11;
                                combinedHash = (-1640531527 + ((tmp12.item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)))));
                                return combinedHash;
                            }
                        case 12:
                            {
                                var tmp13 = (CatastrophicError)(this);
                                combinedHash = 12;
                                // CatastrophicError folds only its details string into seed 12,
                                // with a null string adding 0.
                                combinedHash = (-1640531527 + ((((object)tmp13.details is null) ? 0 : ((object)tmp13.details).GetHashCode()) + ((combinedHash << 6) + (combinedHash >> 2))));
                                return combinedHash;
                            }
                        // An unlisted case hashes to its bare tag. This matches Equals treating
                        // any two values with that tag as equal.
                        default:
                            { return _tag; }
                    } }

                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// The parameterless override routes through FSharp.Core's
            /// LanguagePrimitives.GenericEqualityComparer, so dictionaries and hash sets use the
            /// same mixing as above. Being sealed, it cannot be overridden by a case class.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality with an external comparer. Because of the as-cast, an obj of any
            /// other type yields false instead of throwing. The comparer is used only for nested
            /// items; Challenge and RegistrationNeeded fields are compared with == and ordinal
            /// String.Equals.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {

                // When this is null, the result is true only if obj is null as well.
                if (!ReferenceEquals(this, null))
                {
                    var oth = obj as ClientMsg;
                    if (!ReferenceEquals(oth, null))
                    {
                        var tmp0 = _tag;
                        var tmp1 = oth._tag;
                        // Different tags mean different cases, so the method returns false without
                        // reading any fields.
                        if ((tmp0 == tmp1))
                        {
                            { switch (Tag)
                            {
                                case 0:
                                    {
                                        var tmp2 = (Challenge)(this);
                                        var tmp3 = (Challenge)oth;
                                        // Challenge fields are checked in the same order as
                                        // CompareTo (index, guid, serverIp, port) and stop at the
                                        // first mismatch. The static String.Equals is ordinal and
                                        // treats two null strings as equal.
                                        if ((tmp2.index == tmp3.index))
                                        {
                                            if ((global::System.String.Equals(tmp2.guid, tmp3.guid)))
                                            {
                                                if ((global::System.String.Equals(tmp2.serverIp, tmp3.serverIp)))
                                                {
                                                    return (tmp2.port == tmp3.port);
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
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                case 1:
                                    {
                                        var tmp4 = (RegistrationNeeded)(this);
                                        var tmp5 = (RegistrationNeeded)oth;
                                        // RegistrationNeeded is equal only when the serverIp
                                        // strings match ordinally, or are both null, and the ports
                                        // are equal.
                                        if ((global::System.String.Equals(tmp4.serverIp, tmp5.serverIp)))
                                        {
                                            return (tmp4.port == tmp5.port);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                case 3:
                                    {
                                        var tmp6 = (AdvancedSettingsStoreResponse)(this);
                                        var tmp7 = (AdvancedSettingsStoreResponse)oth;
                                        // Equality of this case rests entirely on the item's
                                        // Equals(object, IEqualityComparer), with the caller's
                                        // comparer passed along.
                                        return (tmp6.item).Equals(tmp7.item, comp);
                                    }
                                case 4:
                                    {
                                        var tmp8 = (AnalyticsStoreResponse)(this);
                                        var tmp9 = (AnalyticsStoreResponse)oth;
                                        return (tmp8.item).Equals(tmp9.item, comp);
                                    }
                                case 5:
                                    {
                                        var tmp10 = (ClientStoreResponse)(this);
                                        var tmp11 = (ClientStoreResponse)oth;
                                        return (tmp10.item).Equals(tmp11.item, comp);
                                    }
                                case 6:
                                    {
                                        var tmp12 = (ExperimentStoreResponse)(this);
                                        var tmp13 = (ExperimentStoreResponse)oth;
                                        return (tmp12.item).Equals(tmp13.item, comp);
                                    }
                                case 7:
                                    {
                                        var tmp14 = (ExportStoreResponse)(this);
                                        var tmp15 = (ExportStoreResponse)oth;
                                        return (tmp14.item).Equals(tmp15.item, comp);
                                    }
                                case 8:
                                    {
                                        var tmp16 = (InstrumentStoreResponse)(this);
                                        var tmp17 = (InstrumentStoreResponse)oth;
                                        return (tmp16.item).Equals(tmp17.item, comp);
                                    }
                                case 9:
                                    {
                                        var tmp18 = (PresetStoreResponse)(this);
                                        var tmp19 = (PresetStoreResponse)oth;
                                        return (tmp18.item).Equals(tmp19.item, comp);
                                    }
                                case 10:
                                    {
                                        var tmp20 = (ResultStoreResponse)(this);
                                        var tmp21 = (ResultStoreResponse)oth;
                                        return (tmp20.item).Equals(tmp21.item, comp);
                                    }
                                case 11:
                                    {
                                        var tmp22 = (WorkflowStoreResponse)(this);
                                        var tmp23 = (WorkflowStoreResponse)oth;
                                        return (tmp22.item).Equals(tmp23.item, comp);
                                    }
                                case 12:
                                    {
                                        var tmp24 = (CatastrophicError)(this);
                                        var tmp25 = (CatastrophicError)oth;
                                        // Two CatastrophicError values are equal exactly when
                                        // their details strings match ordinally, with two nulls
                                        // counting as a match.
                                        return (global::System.String.Equals(tmp24.details, tmp25.details));
                                    }
                                // A shared unlisted tag counts as equal. This agrees with
                                // CompareTo returning 0 and GetHashCode returning the tag for such
                                // values.
                                default:
                                    { return true; }
                            } }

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
                else
                {
                    return ReferenceEquals(obj, null);
                }
            }

            /// <summary>
            /// IEquatable&lt;ClientMsg&gt; equality follows the same tag and field rules, but each
            /// nested item is compared with its plain Equals and no comparer. This overload and the
            /// comparer overload agree only as far as the item types make their own two Equals
            /// agree.
            /// </summary>
            public bool Equals(ClientMsg obj)
            {

                // A null this equals only a null argument, and a non-null this is never equal to
                // null.
                if (!ReferenceEquals(this, null))
                {
                    if (!ReferenceEquals(obj, null))
                    {
                        var tmp0 = _tag;
                        var tmp1 = obj._tag;
                        if ((tmp0 == tmp1))
                        {
                            { switch (Tag)
                            {
                                case 0:
                                    {
                                        var tmp2 = (Challenge)(this);
                                        var tmp3 = (Challenge)obj;
                                        // This is the same index, guid, serverIp, port chain as
                                        // the comparer overload, because these fields take no
                                        // comparer.
                                        if ((tmp2.index == tmp3.index))
                                        {
                                            if ((global::System.String.Equals(tmp2.guid, tmp3.guid)))
                                            {
                                                if ((global::System.String.Equals(tmp2.serverIp, tmp3.serverIp)))
                                                {
                                                    return (tmp2.port == tmp3.port);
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
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                case 1:
                                    {
                                        var tmp4 = (RegistrationNeeded)(this);
                                        var tmp5 = (RegistrationNeeded)obj;
                                        if ((global::System.String.Equals(tmp4.serverIp, tmp5.serverIp)))
                                        {
                                            return (tmp4.port == tmp5.port);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                case 3:
                                    {
                                        var tmp6 = (AdvancedSettingsStoreResponse)(this);
                                        var tmp7 = (AdvancedSettingsStoreResponse)obj;
                                        // Here the item's single-argument Equals is called, so its
                                        // result depends on that type's own equality and not on
                                        // any caller-supplied comparer.
                                        return (tmp6.item).Equals(tmp7.item);
                                    }
                                case 4:
                                    {
                                        var tmp8 = (AnalyticsStoreResponse)(this);
                                        var tmp9 = (AnalyticsStoreResponse)obj;
                                        return (tmp8.item).Equals(tmp9.item);
                                    }
                                case 5:
                                    {
                                        var tmp10 = (ClientStoreResponse)(this);
                                        var tmp11 = (ClientStoreResponse)obj;
                                        return (tmp10.item).Equals(tmp11.item);
                                    }
                                case 6:
                                    {
                                        var tmp12 = (ExperimentStoreResponse)(this);
                                        var tmp13 = (ExperimentStoreResponse)obj;
                                        return (tmp12.item).Equals(tmp13.item);
                                    }
                                case 7:
                                    {
                                        var tmp14 = (ExportStoreResponse)(this);
                                        var tmp15 = (ExportStoreResponse)obj;
                                        return (tmp14.item).Equals(tmp15.item);
                                    }
                                case 8:
                                    {
                                        var tmp16 = (InstrumentStoreResponse)(this);
                                        var tmp17 = (InstrumentStoreResponse)obj;
                                        return (tmp16.item).Equals(tmp17.item);
                                    }
                                case 9:
                                    {
                                        var tmp18 = (PresetStoreResponse)(this);
                                        var tmp19 = (PresetStoreResponse)obj;
                                        return (tmp18.item).Equals(tmp19.item);
                                    }
                                case 10:
                                    {
                                        var tmp20 = (ResultStoreResponse)(this);
                                        var tmp21 = (ResultStoreResponse)obj;
                                        return (tmp20.item).Equals(tmp21.item);
                                    }
                                case 11:
                                    {
                                        var tmp22 = (WorkflowStoreResponse)(this);
                                        var tmp23 = (WorkflowStoreResponse)obj;
                                        return (tmp22.item).Equals(tmp23.item);
                                    }
                                case 12:
                                    {
                                        var tmp24 = (CatastrophicError)(this);
                                        var tmp25 = (CatastrophicError)obj;
                                        // The details strings are compared ordinally, and two
                                        // nulls count as equal.
                                        return (global::System.String.Equals(tmp24.details, tmp25.details));
                                    }
                                default:
                                    { return true; }
                            } }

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
                else
                {
                    return ReferenceEquals(obj, null);
                }
            }

            /// <summary>
            /// For a ClientMsg argument this gives the typed overload's answer. Null or an object
            /// of any other type gives false without throwing.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var casted = obj as ClientMsg;
                if (!ReferenceEquals(casted, null)) return Equals(casted);
                return false;
            }

            /// <summary>
            /// Case with tag 0, carrying an index, a guid, a serverIp and a port. All four fields
            /// are readonly and set once by the internal constructor, so only code in this assembly
            /// can build one.
            /// </summary>
            [Serializable]
            public class Challenge : ClientMsg
            {
                /// <summary>
                /// The index is the first key that CompareTo and Equals check for this case.
                /// </summary>
                internal readonly int _index;

                internal readonly string _guid;

                internal readonly string _serverIp;

                internal readonly int _port;

                /// <summary>
                /// Passing 0 to the base constructor sets the tag that every switch above reads.
                /// The arguments follow the same order as the field positions in the
                /// CompilationMapping attributes.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal Challenge(int _index, string _guid, string _serverIp, int _port) : base(0)
                {
                    this._index = _index;
                    this._guid = _guid;
                    this._serverIp = _serverIp;
                    this._port = _port;
                }

                /// <summary>
                /// CompilationMapping(Field, 0, 0) marks this property as field 0 of union case 0,
                /// which lets FSharp.Core reflection link it to the case. Each property only
                /// returns its backing field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public int index => _index;

                /// <summary>
                /// The guid is field 1 of case 0 and the second key in comparison and equality.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [System.Diagnostics.DebuggerNonUserCode]
                public string guid => _guid;

                /// <summary>
                /// The serverIp is field 2 of case 0, compared ordinally after guid.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [System.Diagnostics.DebuggerNonUserCode]
                public string serverIp => _serverIp;

                /// <summary>
                /// The port is field 3 of case 0 and is the last key compared, yet the first folded
                /// into the hash.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
                [System.Diagnostics.DebuggerNonUserCode]
                public int port => _port;
            }

            /// <summary>
            /// Case with tag 1, carrying a serverIp and a port, both readonly and set only through
            /// the internal constructor.
            /// </summary>
            [Serializable]
            public class RegistrationNeeded : ClientMsg
            {
                internal readonly string _serverIp;

                internal readonly int _port;

                /// <summary>
                /// Passing 1 to the base constructor ties instances to the tag-1 branches of
                /// CompareTo, Equals and GetHashCode.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal RegistrationNeeded(string _serverIp, int _port) : base(1)
                {
                    this._serverIp = _serverIp;
                    this._port = _port;
                }

                /// <summary>
                /// This property is field 0 of union case 1, and port is field 1 of the same case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public string serverIp => _serverIp;

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [System.Diagnostics.DebuggerNonUserCode]
                public int port => _port;
            }

            [Serializable]
            public partial class AdvancedSettingsStoreResponse : ClientMsg
            {
                /// <summary>
                /// The single payload of tag 3. The comparison, equality and hashing methods read
                /// this field directly and pass all their work to it.
                /// </summary>
                internal readonly AdvancedSettingsStoreResponseMsg item;

                /// <summary>
                /// Passing 3 to the base constructor matches the tag-3 branches above, so two
                /// instances are compared through their items alone.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                internal AdvancedSettingsStoreResponse(AdvancedSettingsStoreResponseMsg item) : base(3)
                {
                    this.item = item;
                }
            }
        }
    }
}
