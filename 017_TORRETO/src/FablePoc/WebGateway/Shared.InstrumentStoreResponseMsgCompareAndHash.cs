/*
 * Gives the response-message union InstrumentStoreResponseMsg its ordering, hashing and text
 * rendering. Each value has an integer tag (0 to 15 in the shown cases) and is one of the nested
 * case classes. Most cases hold one payload in item; the address-validation case holds _ipAddress
 * plus item2. Both CompareTo overloads order first by null, then by tag, and only when the tags
 * are equal do they cast both sides to the same case and compare payloads. The typed overload uses
 * the F# generic comparer, while the structural overload passes the caller's comparer down.
 * Hashing uses the same tag switch and mixes the tag into the payload hash, and the parameterless
 * GetHashCode delegates to the structural one with the F# generic equality comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class InstrumentStoreResponseMsg : IEquatable<InstrumentStoreResponseMsg>, System.Collections.IStructuralEquatable, IComparable<InstrumentStoreResponseMsg>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Builds the string a debugger shows for a message, using the F# library's structured
            /// printf formatting with its own format string. DebuggerNonUserCode lets the debugger
            /// treat this method as non-user code, so stepping skips it.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // PrintFormatToString turns the format into a function from a message to a string,
                // and Invoke applies that function to this instance.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.InstrumentStoreResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.InstrumentStoreResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Renders the message with the same structured formatting as the debug view but the
            /// plain "%+A" format, so the output shows the union case name together with its
            /// payload.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.InstrumentStoreResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.InstrumentStoreResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.InstrumentStoreResponseMsg>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders two messages: null before non-null, then by tag, then by payload within the
            /// same case. Payloads are compared with the F# generic comparer, so nested fields
            /// follow F# structural ordering and not a caller-supplied comparer, unlike the
            /// IComparer overload below.
            /// </summary>
            public int CompareTo(Shared.InstrumentStoreResponseMsg obj)
            {
                // Two nulls count as equal (0), and a null receiver sorts before any non-null
                // argument.
                if (this is null)
                {
                    if (obj is null)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // A non-null receiver sorts after a null argument, so CompareTo(null) returns
                    // 1.
                    if (obj is null)
                    {
                        return 1;
                    }
                    else
                    {
                        // Reads the raw _tag of both sides. Payloads are compared only when the
                        // tags match; otherwise the tag difference alone decides the order.
                        int thisTag = this._tag;
                        int otherTag = obj._tag;
                        if (thisTag == otherTag)
                        {
                            // Fetched once and passed to each payload comparison below, so nested
                            // records, lists and options are ordered by F# structural comparison.
                            IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            // The tags are equal at this point, so each branch casts both this and
                            // obj to the same case class.
                            switch (this.Tag)
                            {
                                // ConnectingState has no field besides its payload, so the
                                // payload's own CompareTo result, given the generic comparer, is
                                // the whole answer.
                                case 1:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ConnectingState left = (Shared.InstrumentStoreResponseMsg.ConnectingState)this;
                                        Shared.InstrumentStoreResponseMsg.ConnectingState right = (Shared.InstrumentStoreResponseMsg.ConnectingState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 2:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ConnectedUsers left = (Shared.InstrumentStoreResponseMsg.ConnectedUsers)this;
                                        Shared.InstrumentStoreResponseMsg.ConnectedUsers right = (Shared.InstrumentStoreResponseMsg.ConnectedUsers)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                // The ControlClient payload is an FSharpOption of ConnectedUser,
                                // and the F# library represents None as null. The comparison
                                // therefore goes through GenericComparisonWithComparerIntrinsic
                                // instead of calling an instance CompareTo on the payload.
                                case 3:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ControlClient left = (Shared.InstrumentStoreResponseMsg.ControlClient)this;
                                        Shared.InstrumentStoreResponseMsg.ControlClient right = (Shared.InstrumentStoreResponseMsg.ControlClient)obj;
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Shared.ConnectedUser>>(genericComparer, left.item, right.item);
                                    }
                                // Cases 4 to 13 and case 15 follow the single-payload pattern:
                                // cast both sides to the case class and compare their item values
                                // with the generic comparer.
                                case 4:
                                    {
                                        Shared.InstrumentStoreResponseMsg.HardwareInfo left = (Shared.InstrumentStoreResponseMsg.HardwareInfo)this;
                                        Shared.InstrumentStoreResponseMsg.HardwareInfo right = (Shared.InstrumentStoreResponseMsg.HardwareInfo)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 5:
                                    {
                                        Shared.InstrumentStoreResponseMsg.InstrumentState left = (Shared.InstrumentStoreResponseMsg.InstrumentState)this;
                                        Shared.InstrumentStoreResponseMsg.InstrumentState right = (Shared.InstrumentStoreResponseMsg.InstrumentState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 6:
                                    {
                                        Shared.InstrumentStoreResponseMsg.AlarmState left = (Shared.InstrumentStoreResponseMsg.AlarmState)this;
                                        Shared.InstrumentStoreResponseMsg.AlarmState right = (Shared.InstrumentStoreResponseMsg.AlarmState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 7:
                                    {
                                        Shared.InstrumentStoreResponseMsg.SoftwareAlarmState left = (Shared.InstrumentStoreResponseMsg.SoftwareAlarmState)this;
                                        Shared.InstrumentStoreResponseMsg.SoftwareAlarmState right = (Shared.InstrumentStoreResponseMsg.SoftwareAlarmState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 8:
                                    {
                                        Shared.InstrumentStoreResponseMsg.MeasurementState left = (Shared.InstrumentStoreResponseMsg.MeasurementState)this;
                                        Shared.InstrumentStoreResponseMsg.MeasurementState right = (Shared.InstrumentStoreResponseMsg.MeasurementState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 9:
                                    {
                                        Shared.InstrumentStoreResponseMsg.PlateMeasurementState left = (Shared.InstrumentStoreResponseMsg.PlateMeasurementState)this;
                                        Shared.InstrumentStoreResponseMsg.PlateMeasurementState right = (Shared.InstrumentStoreResponseMsg.PlateMeasurementState)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 10:
                                    {
                                        Shared.InstrumentStoreResponseMsg.InstrumentList left = (Shared.InstrumentStoreResponseMsg.InstrumentList)this;
                                        Shared.InstrumentStoreResponseMsg.InstrumentList right = (Shared.InstrumentStoreResponseMsg.InstrumentList)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 11:
                                    {
                                        Shared.InstrumentStoreResponseMsg.DlsReading left = (Shared.InstrumentStoreResponseMsg.DlsReading)this;
                                        Shared.InstrumentStoreResponseMsg.DlsReading right = (Shared.InstrumentStoreResponseMsg.DlsReading)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 12:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ElsReading left = (Shared.InstrumentStoreResponseMsg.ElsReading)this;
                                        Shared.InstrumentStoreResponseMsg.ElsReading right = (Shared.InstrumentStoreResponseMsg.ElsReading)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 13:
                                    {
                                        Shared.InstrumentStoreResponseMsg.PressurizationReading left = (Shared.InstrumentStoreResponseMsg.PressurizationReading)this;
                                        Shared.InstrumentStoreResponseMsg.PressurizationReading right = (Shared.InstrumentStoreResponseMsg.PressurizationReading)obj;
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                case 14:
                                    {
                                        Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse left = (Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse)this;
                                        Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse right = (Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse)obj;
                                        // IPAddressValidationResponse orders lexicographically
                                        // over its two fields. The address string is compared
                                        // first, by ordinal char codes, and item2 only breaks
                                        // ties. For example, with the same prefix, a string ending
                                        // in "9" sorts after one ending in "10", because '9' is
                                        // compared with '1'. Under ordinal comparison a null
                                        // address sorts before any string.
                                        int addressOrder = string.CompareOrdinal(left._ipAddress, right._ipAddress);
                                        // The ordinal result is returned as is, so its magnitude
                                        // can exceed 1; callers should test only its sign.
                                        if (addressOrder < 0)
                                        {
                                            return addressOrder;
                                        }
                                        else if (addressOrder > 0)
                                        {
                                            return addressOrder;
                                        }
                                        else
                                        {
                                            // The addresses are equal (or both null), so the order
                                            // rests on item2.
                                            return left.item2.CompareTo(right.item2, genericComparer);
                                        }
                                    }
                                case 15:
                                    {
                                        Shared.InstrumentStoreResponseMsg.CameraReading left = (Shared.InstrumentStoreResponseMsg.CameraReading)this;
                                        Shared.InstrumentStoreResponseMsg.CameraReading right = (Shared.InstrumentStoreResponseMsg.CameraReading)obj;
                                        // CameraReading, the highest tag shown, follows the same
                                        // single-payload rule.
                                        return left.item.CompareTo(right.item, genericComparer);
                                    }
                                // Tag 0 is CollectingId, and any tag not listed above also lands
                                // here and is cast to CollectingId.
                                case 0:
                                default:
                                    {
                                        Shared.InstrumentStoreResponseMsg.CollectingId left = (Shared.InstrumentStoreResponseMsg.CollectingId)this;
                                        Shared.InstrumentStoreResponseMsg.CollectingId right = (Shared.InstrumentStoreResponseMsg.CollectingId)obj;
                                        int leftId = left.item;
                                        int rightId = right.item;
                                        // The ids are compared rather than subtracted, which keeps
                                        // the result at -1, 0 or 1 even for extreme ints. For
                                        // example, leftId 7 against rightId 3 returns 1 on this
                                        // branch.
                                        if (leftId > rightId)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            // If the ids are not greater they are smaller or
                                            // equal: 3 against 7 gives -(1) = -1, and 5 against 5
                                            // gives -(0) = 0.
                                            return -((leftId < rightId) ? 1 : 0);
                                        }
                                    }
                            }
                        }
                        else
                        {
                            // Different cases are ordered by tag. ConnectingState (tag 1) against
                            // HardwareInfo (tag 4) returns 1 - 4 = -3, so only the sign is
                            // meaningful. Every CollectingId (tag 0) sorts before all other cases.
                            return thisTag - otherTag;
                        }
                    }
                }
            }

            /// <summary>
            /// This is the non-generic IComparable entry point. The cast throws
            /// InvalidCastException when obj is some other type. A null obj passes the cast and
            /// gets 1 from the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Shared.InstrumentStoreResponseMsg)obj);
            }
            /// <summary>
            /// Structural comparison (IStructuralComparable) with the same null, tag and payload
            /// rules as the typed overload. Here every payload comparison uses the supplied comp,
            /// so a custom comparer reaches the nested fields. Casting obj throws when it is a
            /// value of another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Shared.InstrumentStoreResponseMsg other = (Shared.InstrumentStoreResponseMsg)obj;
                // The null rules match the typed overload: two nulls give 0, a null receiver gives
                // -1, and a null argument gives 1.
                if (this is null)
                {
                    if (((Shared.InstrumentStoreResponseMsg)obj) == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (((Shared.InstrumentStoreResponseMsg)obj) == null)
                    {
                        return 1;
                    }
                    else
                    {
                        // The tags are checked before any case cast, so comparing two different
                        // cases never casts other to the wrong case class.
                        int thisTag = this._tag;
                        int otherTag = other._tag;
                        if (thisTag == otherTag)
                        {
                            switch (this.Tag)
                            {
                                case 1:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ConnectingState left = (Shared.InstrumentStoreResponseMsg.ConnectingState)this;
                                        Shared.InstrumentStoreResponseMsg.ConnectingState right = (Shared.InstrumentStoreResponseMsg.ConnectingState)other;
                                        // The caller's comp is handed down in place of the F#
                                        // generic comparer. Results can differ from the typed
                                        // CompareTo when comp orders nested values differently.
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 2:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ConnectedUsers left = (Shared.InstrumentStoreResponseMsg.ConnectedUsers)this;
                                        Shared.InstrumentStoreResponseMsg.ConnectedUsers right = (Shared.InstrumentStoreResponseMsg.ConnectedUsers)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 3:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ControlClient left = (Shared.InstrumentStoreResponseMsg.ControlClient)this;
                                        Shared.InstrumentStoreResponseMsg.ControlClient right = (Shared.InstrumentStoreResponseMsg.ControlClient)other;
                                        // The option payload again goes through the intrinsic so
                                        // that None (null) is handled, now with the caller's
                                        // comparer.
                                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Shared.ConnectedUser>>(comp, left.item, right.item);
                                    }
                                case 4:
                                    {
                                        Shared.InstrumentStoreResponseMsg.HardwareInfo left = (Shared.InstrumentStoreResponseMsg.HardwareInfo)this;
                                        Shared.InstrumentStoreResponseMsg.HardwareInfo right = (Shared.InstrumentStoreResponseMsg.HardwareInfo)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 5:
                                    {
                                        Shared.InstrumentStoreResponseMsg.InstrumentState left = (Shared.InstrumentStoreResponseMsg.InstrumentState)this;
                                        Shared.InstrumentStoreResponseMsg.InstrumentState right = (Shared.InstrumentStoreResponseMsg.InstrumentState)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 6:
                                    {
                                        Shared.InstrumentStoreResponseMsg.AlarmState left = (Shared.InstrumentStoreResponseMsg.AlarmState)this;
                                        Shared.InstrumentStoreResponseMsg.AlarmState right = (Shared.InstrumentStoreResponseMsg.AlarmState)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 7:
                                    {
                                        Shared.InstrumentStoreResponseMsg.SoftwareAlarmState left = (Shared.InstrumentStoreResponseMsg.SoftwareAlarmState)this;
                                        Shared.InstrumentStoreResponseMsg.SoftwareAlarmState right = (Shared.InstrumentStoreResponseMsg.SoftwareAlarmState)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 8:
                                    {
                                        Shared.InstrumentStoreResponseMsg.MeasurementState left = (Shared.InstrumentStoreResponseMsg.MeasurementState)this;
                                        Shared.InstrumentStoreResponseMsg.MeasurementState right = (Shared.InstrumentStoreResponseMsg.MeasurementState)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 9:
                                    {
                                        Shared.InstrumentStoreResponseMsg.PlateMeasurementState left = (Shared.InstrumentStoreResponseMsg.PlateMeasurementState)this;
                                        Shared.InstrumentStoreResponseMsg.PlateMeasurementState right = (Shared.InstrumentStoreResponseMsg.PlateMeasurementState)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 10:
                                    {
                                        Shared.InstrumentStoreResponseMsg.InstrumentList left = (Shared.InstrumentStoreResponseMsg.InstrumentList)this;
                                        Shared.InstrumentStoreResponseMsg.InstrumentList right = (Shared.InstrumentStoreResponseMsg.InstrumentList)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 11:
                                    {
                                        Shared.InstrumentStoreResponseMsg.DlsReading left = (Shared.InstrumentStoreResponseMsg.DlsReading)this;
                                        Shared.InstrumentStoreResponseMsg.DlsReading right = (Shared.InstrumentStoreResponseMsg.DlsReading)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 12:
                                    {
                                        Shared.InstrumentStoreResponseMsg.ElsReading left = (Shared.InstrumentStoreResponseMsg.ElsReading)this;
                                        Shared.InstrumentStoreResponseMsg.ElsReading right = (Shared.InstrumentStoreResponseMsg.ElsReading)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 13:
                                    {
                                        Shared.InstrumentStoreResponseMsg.PressurizationReading left = (Shared.InstrumentStoreResponseMsg.PressurizationReading)this;
                                        Shared.InstrumentStoreResponseMsg.PressurizationReading right = (Shared.InstrumentStoreResponseMsg.PressurizationReading)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 14:
                                    {
                                        Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse left = (Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse)this;
                                        Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse right = (Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse)other;
                                        // Same two-step order as the typed overload: ordinal
                                        // address comparison first, then item2 with comp only on a
                                        // tie. The address itself is never passed to comp.
                                        int addressOrder = string.CompareOrdinal(left._ipAddress, right._ipAddress);
                                        if (addressOrder < 0)
                                        {
                                            return addressOrder;
                                        }
                                        else if (addressOrder > 0)
                                        {
                                            return addressOrder;
                                        }
                                        else
                                        {
                                            return left.item2.CompareTo(right.item2, comp);
                                        }
                                    }
                                case 15:
                                    {
                                        Shared.InstrumentStoreResponseMsg.CameraReading left = (Shared.InstrumentStoreResponseMsg.CameraReading)this;
                                        Shared.InstrumentStoreResponseMsg.CameraReading right = (Shared.InstrumentStoreResponseMsg.CameraReading)other;
                                        return left.item.CompareTo(right.item, comp);
                                    }
                                case 0:
                                default:
                                    {
                                        // Tag 0 and any unlisted tag compare the CollectingId ids
                                        // as plain ints; comp is not consulted for them.
                                        Shared.InstrumentStoreResponseMsg.CollectingId left = (Shared.InstrumentStoreResponseMsg.CollectingId)this;
                                        Shared.InstrumentStoreResponseMsg.CollectingId right = (Shared.InstrumentStoreResponseMsg.CollectingId)other;
                                        int leftId = left.item;
                                        int rightId = right.item;
                                        if (leftId > rightId)
                                        {
                                            return 1;
                                        }
                                        else
                                        {
                                            return -((leftId < rightId) ? 1 : 0);
                                        }
                                    }
                            }
                        }
                        else
                        {
                            // This is the tag difference again: CameraReading (15) against
                            // CollectingId (0) returns 15.
                            return thisTag - otherTag;
                        }
                    }
                }
            }

            /// <summary>
            /// Structural hash (IStructuralEquatable). Each case seeds hash with its tag, then
            /// returns -1640531527 + payloadHash + (tag &lt;&lt; 6) + (tag &gt;&gt; 2). As a
            /// result, equal payload hashes in different cases give different results. The payload
            /// hash uses comp, except for the address string and the CollectingId int.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                // A null receiver hashes to 0.
                if (this is null)
                {
                    return 0;
                }
                else
                {
                    // The switch reads Tag to pick the case class. Tag 0 and any unlisted tag fall
                    // through to CollectingId at the end.
                    switch (this.Tag)
                    {
                        case 1:
                            {
                                Shared.InstrumentStoreResponseMsg.ConnectingState connectingState = (Shared.InstrumentStoreResponseMsg.ConnectingState)this;
                                // For tag 1 the mix is (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the
                                // result is -1640531527 + payloadHash + 64.
                                int hash = 1;
                                return -1640531527 + (connectingState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 2:
                            {
                                Shared.InstrumentStoreResponseMsg.ConnectedUsers connectedUsers = (Shared.InstrumentStoreResponseMsg.ConnectedUsers)this;
                                int hash = 2;
                                return -1640531527 + (connectedUsers.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 3:
                            {
                                Shared.InstrumentStoreResponseMsg.ControlClient controlClient = (Shared.InstrumentStoreResponseMsg.ControlClient)this;
                                int hash = 3;
                                // The ControlClient option payload is hashed through
                                // GenericHashWithComparerIntrinsic, so a None (null) payload still
                                // hashes without an instance call on it.
                                return -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<Shared.ConnectedUser>>(comp, controlClient.item) + ((hash << 6) + (hash >> 2)));
                            }
                        case 4:
                            {
                                Shared.InstrumentStoreResponseMsg.HardwareInfo hardwareInfo = (Shared.InstrumentStoreResponseMsg.HardwareInfo)this;
                                int hash = 4;
                                return -1640531527 + (hardwareInfo.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 5:
                            {
                                Shared.InstrumentStoreResponseMsg.InstrumentState instrumentState = (Shared.InstrumentStoreResponseMsg.InstrumentState)this;
                                int hash = 5;
                                return -1640531527 + (instrumentState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 6:
                            {
                                Shared.InstrumentStoreResponseMsg.AlarmState alarmState = (Shared.InstrumentStoreResponseMsg.AlarmState)this;
                                int hash = 6;
                                // Tag 6 adds (6 << 6) + (6 >> 2) = 384 + 1 = 385 to the payload
                                // hash before the constant.
                                return -1640531527 + (alarmState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 7:
                            {
                                Shared.InstrumentStoreResponseMsg.SoftwareAlarmState softwareAlarmState = (Shared.InstrumentStoreResponseMsg.SoftwareAlarmState)this;
                                int hash = 7;
                                return -1640531527 + (softwareAlarmState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 8:
                            {
                                Shared.InstrumentStoreResponseMsg.MeasurementState measurementState = (Shared.InstrumentStoreResponseMsg.MeasurementState)this;
                                int hash = 8;
                                return -1640531527 + (measurementState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 9:
                            {
                                Shared.InstrumentStoreResponseMsg.PlateMeasurementState plateMeasurementState = (Shared.InstrumentStoreResponseMsg.PlateMeasurementState)this;
                                int hash = 9;
                                return -1640531527 + (plateMeasurementState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 10:
                            {
                                Shared.InstrumentStoreResponseMsg.InstrumentList instrumentList = (Shared.InstrumentStoreResponseMsg.InstrumentList)this;
                                int hash = 10;
                                // Tag 10 adds 640 + 2 = 642.
                                return -1640531527 + (instrumentList.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 11:
                            {
                                Shared.InstrumentStoreResponseMsg.DlsReading dlsReading = (Shared.InstrumentStoreResponseMsg.DlsReading)this;
                                int hash = 11;
                                return -1640531527 + (dlsReading.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 12:
                            {
                                Shared.InstrumentStoreResponseMsg.ElsReading elsReading = (Shared.InstrumentStoreResponseMsg.ElsReading)this;
                                int hash = 12;
                                // Tag 12 adds 768 + 3 = 771.
                                return -1640531527 + (elsReading.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 13:
                            {
                                Shared.InstrumentStoreResponseMsg.PressurizationReading pressurizationReading = (Shared.InstrumentStoreResponseMsg.PressurizationReading)this;
                                int hash = 13;
                                return -1640531527 + (pressurizationReading.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 14:
                            {
                                Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse iPAddressValidationResponse = (Shared.InstrumentStoreResponseMsg.IPAddressValidationResponse)this;
                                int hash = 14;
                                // The two fields are chained. First item2 is mixed with the tag;
                                // tag 14 gives 896 + 3 = 899. That intermediate value then
                                // replaces hash and is itself shifted and mixed with the address
                                // hash below.
                                hash = -1640531527 + (iPAddressValidationResponse.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                string ipAddress = iPAddressValidationResponse._ipAddress;
                                int addressHash;
                                // A null address contributes 0 instead of calling GetHashCode on
                                // null.
                                if (ipAddress == null)
                                {
                                    addressHash = 0;
                                }
                                else
                                {
                                    // The address uses string.GetHashCode directly and ignores
                                    // comp, in line with the ordinal address comparison in
                                    // CompareTo.
                                    addressHash = ipAddress.GetHashCode();
                                }
                                // The intermediate hash is shifted and added again. When it is
                                // negative, >> 2 is an arithmetic shift that keeps the sign.
                                return -1640531527 + (addressHash + ((hash << 6) + (hash >> 2)));
                            }
                        case 15:
                            {
                                Shared.InstrumentStoreResponseMsg.CameraReading cameraReading = (Shared.InstrumentStoreResponseMsg.CameraReading)this;
                                int hash = 15;
                                // Tag 15 adds 960 + 3 = 963, the largest tag mix among the shown
                                // cases.
                                return -1640531527 + (cameraReading.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            }
                        case 0:
                        default:
                            {
                                Shared.InstrumentStoreResponseMsg.CollectingId collectingId = (Shared.InstrumentStoreResponseMsg.CollectingId)this;
                                int hash = 0;
                                // CollectingId uses its int id directly as the payload hash, and
                                // tag 0 adds nothing: id 5 hashes to -1640531527 + 5 =
                                // -1640531522.
                                return -1640531527 + (collectingId.item + ((hash << 6) + (hash >> 2)));
                            }
                    }
                }
            }
            /// <summary>
            /// Sealed, so no case class can replace this hash. It routes through the structural
            /// overload with the F# generic equality comparer, so it returns the same value as
            /// GetHashCode(GenericEqualityComparer).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
