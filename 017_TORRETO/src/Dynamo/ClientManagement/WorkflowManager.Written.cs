using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the parts of the workflow manager that its pieces call but that
    /// were missing.
    /// </summary>
    internal static partial class WorkflowManager
    {
        internal static partial class Private
        {
            /// <summary>Equality and order of StartRes: by case (tag), then by the started workflow.</summary>
            internal abstract partial class StartRes
            {
                /// <summary>
                /// Every case other than Started and _FailedToStart gets tag 2, and Equals and
                /// CompareTo tell those cases apart by tag alone.
                /// </summary>
                internal int Tag => this is Started ? 0 : this is _FailedToStart ? 1 : 2;

                public bool Equals(StartRes obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

                public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is StartRes other && other.Tag == Tag
                    && (!(this is Started started) || started.Item.Equals(((Started)other).Item, comp));

                /// <summary>
                /// Cases without an item hash to their tag, which agrees with Equals matching them
                /// by tag.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp) =>
                    this is Started started ? -1640531527 + started.Item.GetHashCode(comp) : Tag;

                public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                public int CompareTo(StartRes obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

                public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

                public int CompareTo(object obj, IComparer comp)
                {
                    // A null argument sorts below this one, and a non-StartRes argument throws at
                    // the cast.
                    if (obj == null)
                        return 1;
                    var other = (StartRes)obj;
                    // Tags are only 0, 1 or 2, so this difference cannot overflow, and Started
                    // sorts before every other case.
                    if (other.Tag != Tag)
                        return Tag - other.Tag;
                    return this is Started started ? started.Item.CompareTo(((Started)other).Item, comp) : 0;
                }
            }
        }
    }
}
