/*
 * Defines the messages that change result settings: a closed two-case union whose cases each carry
 * one integer, either a maximum number of measurements or a maximum number of graph traces.
 * Callers build messages through the static New factories and can inspect them with the Is
 * properties or by type. Tag (0 or 1) and the private CaseItem accessor give one view of either
 * case, and ordering, equality, hashing and ToString are all built on that pair, so the two cases
 * behave as one value type when sorted, compared or used as keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Akkling;
using NLog;
using static TORRETO.Dynamo.Management.XML.Config;
using static WAkka.Simple.Actions;

namespace TORRETO.Dynamo.Management.DataManagement
{
    /// <summary>
    /// Module ResultsSettingsActor
    /// </summary>
    public static partial class ResultsSettingsActor
    {
        /// <summary>
        /// One named NLog logger, held as a static field shared by all of the partial
        /// ResultsSettingsActor class.
        /// </summary>
        internal static NLog.Logger logger = LogManager.GetLogger("TORRETO.Dynamo.Management.DataManagement.ResultsSettingsActor");

        /// <summary>
        /// ResultSettingsActorMsg -  a union defining a message that changes the result settings
        /// </summary>
        [Serializable]
        public abstract class ResultSettingsActorMsg : IEquatable<ResultSettingsActorMsg>, IStructuralEquatable, IComparable<ResultSettingsActorMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The internal constructor stops code outside this assembly from deriving new cases,
            /// so Tag and CaseItem can treat any instance as one of the two nested classes.
            /// </summary>
            internal ResultSettingsActorMsg()
            {
            }

            /// <summary>
            /// ResultSettingsActorMsg Union Member MaxNumberOfMeasurements
            /// </summary>
            /// <param name="item">The item</param>
            /// <returns>The constructed ResultSettingsActorMsg</returns>
            public static ResultSettingsActorMsg NewMaxNumberOfMeasurements(int item) =>
                new MaxNumberOfMeasurements(item);

            /// <summary>
            /// Checks to see if this ResultSettingsActorMsg is a MaxNumberOfMeasurements
            /// </summary>
            public bool IsMaxNumberOfMeasurements => this is MaxNumberOfMeasurements;
            /// <summary>
            /// ResultSettingsActorMsg Union Member MaxNumberOfGraphTraces
            /// </summary>
            /// <param name="item">The item</param>
            /// <returns>The constructed ResultSettingsActorMsg</returns>
            public static ResultSettingsActorMsg NewMaxNumberOfGraphTraces(int item) =>
                new MaxNumberOfGraphTraces(item);

            /// <summary>
            /// Checks to see if this ResultSettingsActorMsg is a MaxNumberOfGraphTraces
            /// </summary>
            public bool IsMaxNumberOfGraphTraces => this is MaxNumberOfGraphTraces;

            /// <summary>
            /// Tag returns the tag for the DU type
            /// </summary>
            public int Tag =>
                (this is MaxNumberOfGraphTraces) ? 1 : 0;

            /// <summary>
            /// Any instance that is not a MaxNumberOfMeasurements is cast to
            /// MaxNumberOfGraphTraces, so a third subclass would throw InvalidCastException here
            /// and break every member built on CaseItem.
            /// </summary>
            private int CaseItem =>
                (this is MaxNumberOfMeasurements measurements) ? measurements.item : ((MaxNumberOfGraphTraces)this).item;

            #region Presentation

            #region Standard Overrides

            /// <inheritdoc/>
            public override string ToString() =>
                (this is MaxNumberOfMeasurements) ?
                    $"MaxNumberOfMeasurements {CaseItem}" :
                    $"MaxNumberOfGraphTraces {CaseItem}";

            #endregion

            #region IComparable Impl

            /// <inheritdoc />
            public int CompareTo(ResultSettingsActorMsg obj)
            {
                // A null argument sorts below every message, so a non-null message is always
                // greater.
                if (obj == null)
                {
                    return 1;
                }

                // The case is compared before the payload. For example, MaxNumberOfMeasurements
                // 100 against MaxNumberOfGraphTraces 1 gives 0 - 1 = -1, so measurements sort
                // first whatever their item.
                int tagThis = Tag;
                int tagInput = obj.Tag;
                if (tagThis != tagInput)
                {
                    // Tags are only 0 or 1, so this difference is always -1 or 1 and cannot
                    // overflow.
                    return tagThis - tagInput;
                }

                // Same case: the order comes from the integer item alone, for example items 3 and
                // 7 give a negative result.
                return CaseItem.CompareTo(obj.CaseItem);
            }

            /// <inheritdoc />
            public int CompareTo(object obj) =>
                CompareTo((ResultSettingsActorMsg)obj);

            /// <inheritdoc />
            public int CompareTo(object obj, System.Collections.IComparer comp) =>
                CompareTo((ResultSettingsActorMsg)obj);

            #endregion

            #region IStructuralComparable Impl

            /// <inheritdoc />
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int tag = Tag;
                // The comp argument is not used. Example: MaxNumberOfGraphTraces 5 has tag 1,
                // giving (1 << 6) + (1 >> 2) = 64, then 5 + 64 = 69, and the hash is -1640531527 +
                // 69 = -1640531458. MaxNumberOfMeasurements 5 adds 0 and hashes to -1640531522, so
                // the tag keeps equal items in different cases apart.
                return -1640531527 + (CaseItem + ((tag << 6) + (tag >> 2)));
            }

            /// <inheritdoc />
            public sealed override int GetHashCode() =>
                GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

            #endregion

            #region IEquatable<ResultSettingsActorMsg> Impl

            /// <inheritdoc />
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
                Equals(obj as ResultSettingsActorMsg);

            /// <inheritdoc />
            public bool Equals(ResultSettingsActorMsg obj) =>
                obj != null && Tag == obj.Tag && CaseItem == obj.CaseItem;

            /// <inheritdoc />
            public sealed override bool Equals(object obj) =>
                Equals(obj as ResultSettingsActorMsg);

            #endregion

            #region Union Creators

            /// <summary>
            /// ResultSettingsActorMsg Class MaxNumberOfMeasurements
            /// </summary>
            [Serializable]
            public class MaxNumberOfMeasurements : ResultSettingsActorMsg
            {
                /// <summary>
                /// The field is hidden from the debugger, so the public Item property is the one
                /// shown. Both read the same value.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item;
                /// <summary>
                /// ResultSettingsActorMsg Constructor MaxNumberOfMeasurements
                /// </summary>
                /// <param name="item">The item</param>
                internal MaxNumberOfMeasurements(int item) : base()
                {
                    // The item is set only here and is readonly, so a message's hash and equality
                    // never change once it has been built.
                    this.item = item;
                }
                /// <summary>
                /// ResultSettingsActorMsg MaxNumberOfMeasurements Item
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0, 0)]
                public int Item => item;
            }
            /// <summary>
            /// ResultSettingsActorMsg Class MaxNumberOfGraphTraces
            /// </summary>
            [Serializable]
            public class MaxNumberOfGraphTraces : ResultSettingsActorMsg
            {
                /// <summary>
                /// As in the other case, the debugger shows Item instead of this backing field.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item;
                /// <summary>
                /// ResultSettingsActorMsg Constructor MaxNumberOfGraphTraces
                /// </summary>
                /// <param name="item">The item</param>
                internal MaxNumberOfGraphTraces(int item) : base()
                {
                    // This payload is readonly as well, which keeps MaxNumberOfGraphTraces
                    // messages immutable and safe to use as dictionary keys.
                    this.item = item;
                }
                /// <summary>
                /// ResultSettingsActorMsg MaxNumberOfGraphTraces Item
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1, 0)]
                public int Item => item;
            }

            #endregion

            #endregion
        }
    }
}
