/*
 * Defines the cases that carry data for the InstrumentStoreResponseMsg message union, along with
 * its equality logic. Each of the first nine case classes stores one readonly payload and passes a
 * fixed tag, 0 through 8, to the base constructor. It exposes that payload through Item. Equality
 * first checks that both values are InstrumentStoreResponseMsg instances with the same _tag. It
 * then casts both to the case class for that tag and compares only their payloads. The Equals
 * overload that takes a comparer passes the IEqualityComparer down into each payload, while the
 * typed Equals and the object override use each payload's own equality.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public abstract partial class InstrumentStoreResponseMsg : IEquatable<InstrumentStoreResponseMsg>, IComparable<InstrumentStoreResponseMsg>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      /// <summary>
      /// Case with tag 0, holding a plain int. Two CollectingId(42) values are equal;
      /// CollectingId(42) and CollectingId(43) are not.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.CollectingIdDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CollectingId : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        /// <summary>
        /// The equality methods read this field directly. It is hidden from the debugger's field
        /// view, so the value is seen through Item instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        /// <summary>
        /// The constructor is internal, so only code in this assembly creates the case. base(0)
        /// sets the _tag that equality compares first.
        /// </summary>
        [DebuggerNonUserCode]
        internal CollectingId(int item) : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// The mapping attribute records case index 0 and field index 0. The case index must agree
        /// with the tag passed to base, or reflection over the union would pair this field with the
        /// wrong case.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public int Item => item;
      }

      /// <summary>
      /// Case with tag 1. Its payload is the separate Shared.ConnectingState type, which has the
      /// same name as this nested class, so the full name is needed to tell them apart.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.ConnectingStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ConnectingState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        /// <summary>
        /// Compared through the payload type's own Equals overloads, with or without a comparer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.FablePoc.WebGateway.Shared.ConnectingState item;

        /// <summary>
        /// base(1) makes the tag check reject any comparison between this case and a case with
        /// another tag before any cast is tried.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConnectingState(TORRETO.FablePoc.WebGateway.Shared.ConnectingState item) : base(1)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public TORRETO.FablePoc.WebGateway.Shared.ConnectingState Item => item;
      }

      /// <summary>
      /// Case with tag 2, carrying an F# list of connected users. Two values are equal only when
      /// their lists are equal element by element, in the same order.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.ConnectedUsersDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ConnectedUsers : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        /// <summary>
        /// An empty list is a valid payload and compares equal to another empty list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> item;

        /// <summary>
        /// base(2) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConnectedUsers(FSharpList<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> item) : base(2)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public FSharpList<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> Item => item;
      }

      /// <summary>
      /// Case with tag 3, carrying an optional connected user. None is stored as null in
      /// FSharpOption, so a ControlClient with no user holds a null item.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.ControlClientDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ControlClient : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        /// <summary>
        /// Because this can be null, both Equals methods compare it through static HashCompare
        /// helpers rather than calling item.Equals, which would throw on None.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> item;

        /// <summary>
        /// base(3) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal ControlClient(FSharpOption<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> item) : base(3)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<TORRETO.FablePoc.WebGateway.Shared.ConnectedUser> Item => item;
      }

      /// <summary>
      /// Case with tag 4. Its payload is Shared.HardwareInfo, a separate type with the same name as
      /// this nested class.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.HardwareInfoDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class HardwareInfo : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.FablePoc.WebGateway.Shared.HardwareInfo item;

        /// <summary>
        /// base(4) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal HardwareInfo(TORRETO.FablePoc.WebGateway.Shared.HardwareInfo item) : base(4)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public TORRETO.FablePoc.WebGateway.Shared.HardwareInfo Item => item;
      }

      /// <summary>
      /// Case with tag 5, wrapping a Shared.InstrumentState payload, which is compared through its
      /// own Equals.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.InstrumentStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class InstrumentState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.FablePoc.WebGateway.Shared.InstrumentState item;

        /// <summary>
        /// base(5) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal InstrumentState(TORRETO.FablePoc.WebGateway.Shared.InstrumentState item) : base(5)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public TORRETO.FablePoc.WebGateway.Shared.InstrumentState Item => item;
      }

      /// <summary>
      /// Case with tag 6, carrying a list of alarms.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.AlarmStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AlarmState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> item;

        /// <summary>
        /// base(6) sets the tag for this case. It is the only thing that separates this case from
        /// SoftwareAlarmState, which has the same payload type.
        /// </summary>
        [DebuggerNonUserCode]
        internal AlarmState(FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> item) : base(6)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> Item => item;
      }

      /// <summary>
      /// Case with tag 7. It holds the same list type as AlarmState, but equality never compares
      /// across the two. An AlarmState and a SoftwareAlarmState with identical lists are unequal,
      /// because their tags are 6 and 7.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.SoftwareAlarmStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SoftwareAlarmState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> item;

        /// <summary>
        /// base(7) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal SoftwareAlarmState(FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> item) : base(7)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public FSharpList<TORRETO.FablePoc.WebGateway.Shared.Alarm> Item => item;
      }

      /// <summary>
      /// Case with tag 8, whose payload is a CuvetteMeasurementState rather than a type named after
      /// the case.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.MeasurementStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MeasurementState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState item;

        /// <summary>
        /// base(8) sets the tag for this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal MeasurementState(TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState item) : base(8)
        {
          this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public TORRETO.FablePoc.WebGateway.Shared.CuvetteMeasurementState Item => item;
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg.PlateMeasurementStateDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class PlateMeasurementState : TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreResponseMsg
      {
        /// <summary>
        /// Payload for the case that the equality switch handles as tag 9. It is compared through
        /// PlateMeasurementState's own Equals.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.FablePoc.WebGateway.Shared.PlateMeasurementState item;
      }

      /// <summary>
      /// Structural equality used through IStructuralEquatable. The given comparer is passed into
      /// each payload's Equals, or into the generic helper for the option case, so a custom
      /// comparer affects nested values too. The int in tag 0 and the string in tag 14 are compared
      /// without it.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          // Any object that is not an InstrumentStoreResponseMsg, including null, ends in the
          // false branch at the bottom.
          if (obj is InstrumentStoreResponseMsg other)
          {
            // Both tags are read before the switch so that values from different cases are
            // rejected without a cast. An unmatched cast would throw InvalidCastException.
            var tag1 = _tag;
            var tag2 = other._tag;
            if (tag1 == tag2)
            {
              // Once the tags match, both operands belong to the same case, so casting this and
              // other to one case class is valid in every branch.
              switch (Tag)
              {
                case 0:
                {
                  var x = (InstrumentStoreResponseMsg.CollectingId)this;
                  var y = (InstrumentStoreResponseMsg.CollectingId)other;
                  // An int compared by value; the comparer plays no part here.
                  return x.item == y.item;
                }

                case 1:
                {
                  var x = (InstrumentStoreResponseMsg.ConnectingState)this;
                  var y = (InstrumentStoreResponseMsg.ConnectingState)other;
                  var l = x.item;
                  var r = y.item;
                  // The comparer is forwarded, so any collections or values nested inside the
                  // connecting state are compared with it.
                  return l.Equals(r, comp);
                }

                case 2:
                {
                  var x = (InstrumentStoreResponseMsg.ConnectedUsers)this;
                  var y = (InstrumentStoreResponseMsg.ConnectedUsers)other;
                  var l = x.item;
                  var r = y.item;
                  // F# list equality with the comparer walks both lists pairwise, so lists of
                  // different lengths compare unequal.
                  return l.Equals(r, comp);
                }

                case 3:
                {
                  var x = (InstrumentStoreResponseMsg.ControlClient)this;
                  var y = (InstrumentStoreResponseMsg.ControlClient)other;
                  // This static helper accepts null on either side, so None against None is true
                  // and None against Some is false, with no exception.
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, x.item, y.item);
                }

                // Tags 4 through 13 all follow the same pattern: cast both operands, then compare
                // the payloads with the comparer.
                case 4:
                {
                  var x = (InstrumentStoreResponseMsg.HardwareInfo)this;
                  var y = (InstrumentStoreResponseMsg.HardwareInfo)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 5:
                {
                  var x = (InstrumentStoreResponseMsg.InstrumentState)this;
                  var y = (InstrumentStoreResponseMsg.InstrumentState)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 6:
                {
                  var x = (InstrumentStoreResponseMsg.AlarmState)this;
                  var y = (InstrumentStoreResponseMsg.AlarmState)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 7:
                {
                  var x = (InstrumentStoreResponseMsg.SoftwareAlarmState)this;
                  var y = (InstrumentStoreResponseMsg.SoftwareAlarmState)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 8:
                {
                  var x = (InstrumentStoreResponseMsg.MeasurementState)this;
                  var y = (InstrumentStoreResponseMsg.MeasurementState)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                // Tag 9 reads the item field declared on the partial PlateMeasurementState class.
                case 9:
                {
                  var x = (InstrumentStoreResponseMsg.PlateMeasurementState)this;
                  var y = (InstrumentStoreResponseMsg.PlateMeasurementState)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 10:
                {
                  var x = (InstrumentStoreResponseMsg.InstrumentList)this;
                  var y = (InstrumentStoreResponseMsg.InstrumentList)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 11:
                {
                  var x = (InstrumentStoreResponseMsg.DlsReading)this;
                  var y = (InstrumentStoreResponseMsg.DlsReading)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 12:
                {
                  var x = (InstrumentStoreResponseMsg.ElsReading)this;
                  var y = (InstrumentStoreResponseMsg.ElsReading)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                case 13:
                {
                  var x = (InstrumentStoreResponseMsg.PressurizationReading)this;
                  var y = (InstrumentStoreResponseMsg.PressurizationReading)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }

                // Tag 14 is the only case here with two fields. The address string is checked
                // first, and item2 is compared only when the addresses match.
                case 14:
                {
                  var x = (InstrumentStoreResponseMsg.IPAddressValidationResponse)this;
                  var y = (InstrumentStoreResponseMsg.IPAddressValidationResponse)other;
                  if (string.Equals(x._ipAddress, y._ipAddress))
                  {
                    var l = x.item2;
                    var r = y.item2;
                    return l.Equals(r, comp);
                  }
                  else
                  {
                    return false;
                  }
                }

                // Every tag not listed above, meaning anything from 15 up, is treated as
                // CameraReading.
                default:
                {
                  var x = (InstrumentStoreResponseMsg.CameraReading)this;
                  var y = (InstrumentStoreResponseMsg.CameraReading)other;
                  var l = x.item;
                  var r = y.item;
                  return l.Equals(r, comp);
                }
              }
            }
            else
            {
              // Tags differ, for example CollectingId against InstrumentState (0 against 5), so
              // the values are unequal whatever their payloads hold.
              return false;
            }
          }
          else
          {
            // obj was null or of another type.
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }

      /// <summary>
      /// Typed equality used by IEquatable and by the object override. Payloads are compared with
      /// their own Equals or with the equivalence-relation HashCompare helper, never with an
      /// external comparer.
      /// </summary>
      public bool Equals(InstrumentStoreResponseMsg obj)
      {
        if (this != null)
        {
          // A null argument is never equal to a constructed case.
          if (obj != null)
          {
            var tag1 = _tag;
            var tag2 = obj._tag;
            // The tag check works as in the comparer overload, so the cast inside each branch
            // cannot fail.
            if (tag1 == tag2)
            {
              switch (Tag)
              {
                case 0:
                {
                  var x = (InstrumentStoreResponseMsg.CollectingId)this;
                  var y = (InstrumentStoreResponseMsg.CollectingId)obj;
                  // Same int comparison as in the comparer path, so both Equals overloads agree
                  // for this case.
                  return x.item == y.item;
                }

                case 1:
                {
                  var x = (InstrumentStoreResponseMsg.ConnectingState)this;
                  var y = (InstrumentStoreResponseMsg.ConnectingState)obj;
                  // This uses the payload's parameterless Equals, not the comparer overload.
                  return x.item.Equals(y.item);
                }

                case 2:
                {
                  var x = (InstrumentStoreResponseMsg.ConnectedUsers)this;
                  var y = (InstrumentStoreResponseMsg.ConnectedUsers)obj;
                  // The ER helper treats NaN as equal to itself. Lists containing NaN fields are
                  // therefore equal to themselves here, keeping Equals reflexive, which is what
                  // hash-based collections expect.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                }

                case 3:
                {
                  var x = (InstrumentStoreResponseMsg.ControlClient)this;
                  var y = (InstrumentStoreResponseMsg.ControlClient)obj;
                  // The null-tolerant helper handles None the same way as in the comparer
                  // overload.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                }

                case 4:
                {
                  var x = (InstrumentStoreResponseMsg.HardwareInfo)this;
                  var y = (InstrumentStoreResponseMsg.HardwareInfo)obj;
                  return x.item.Equals(y.item);
                }

                case 5:
                {
                  var x = (InstrumentStoreResponseMsg.InstrumentState)this;
                  var y = (InstrumentStoreResponseMsg.InstrumentState)obj;
                  return x.item.Equals(y.item);
                }

                case 6:
                {
                  var x = (InstrumentStoreResponseMsg.AlarmState)this;
                  var y = (InstrumentStoreResponseMsg.AlarmState)obj;
                  // The alarm lists are compared element by element with equivalence-relation
                  // semantics.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                }

                case 7:
                {
                  var x = (InstrumentStoreResponseMsg.SoftwareAlarmState)this;
                  var y = (InstrumentStoreResponseMsg.SoftwareAlarmState)obj;
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                }

                case 8:
                {
                  var x = (InstrumentStoreResponseMsg.MeasurementState)this;
                  var y = (InstrumentStoreResponseMsg.MeasurementState)obj;
                  return x.item.Equals(y.item);
                }

                case 9:
                {
                  var x = (InstrumentStoreResponseMsg.PlateMeasurementState)this;
                  var y = (InstrumentStoreResponseMsg.PlateMeasurementState)obj;
                  return x.item.Equals(y.item);
                }

                case 10:
                {
                  var x = (InstrumentStoreResponseMsg.InstrumentList)this;
                  var y = (InstrumentStoreResponseMsg.InstrumentList)obj;
                  // Tag 10 holds a payload that is compared with the generic helper, as the list
                  // and option cases are.
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x.item, y.item);
                }

                case 11:
                {
                  var x = (InstrumentStoreResponseMsg.DlsReading)this;
                  var y = (InstrumentStoreResponseMsg.DlsReading)obj;
                  return x.item.Equals(y.item);
                }

                case 12:
                {
                  var x = (InstrumentStoreResponseMsg.ElsReading)this;
                  var y = (InstrumentStoreResponseMsg.ElsReading)obj;
                  return x.item.Equals(y.item);
                }

                case 13:
                {
                  var x = (InstrumentStoreResponseMsg.PressurizationReading)this;
                  var y = (InstrumentStoreResponseMsg.PressurizationReading)obj;
                  return x.item.Equals(y.item);
                }

                case 14:
                {
                  var x = (InstrumentStoreResponseMsg.IPAddressValidationResponse)this;
                  var y = (InstrumentStoreResponseMsg.IPAddressValidationResponse)obj;
                  // As in the comparer overload, a mismatched address returns false before item2
                  // is examined.
                  if (string.Equals(x._ipAddress, y._ipAddress))
                  {
                    // item2 is compared with its own Equals once the addresses match.
                    return x.item2.Equals(y.item2);
                  }
                  else
                  {
                    return false;
                  }
                }

                // All tags above 14 are handled here as CameraReading, mirroring the comparer
                // overload.
                default:
                {
                  var x = (InstrumentStoreResponseMsg.CameraReading)this;
                  var y = (InstrumentStoreResponseMsg.CameraReading)obj;
                  return x.item.Equals(y.item);
                }
              }
            }
            else
            {
              // Different tags mean different cases, so the result is false.
              return false;
            }
          }
          else
          {
            // A null argument is never equal to a constructed case.
            return false;
          }
        }
        else
        {
          return obj == null;
        }
      }

      /// <summary>
      /// This override is sealed, so no case class can change how object equality works for the
      /// union.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        // Non-matching types and null return false. Matching ones are routed to the typed Equals,
        // so object equality and IEquatable equality always agree.
        if (obj is InstrumentStoreResponseMsg other)
          return Equals(other);
        else
          return false;
      }
    }
  }
}
