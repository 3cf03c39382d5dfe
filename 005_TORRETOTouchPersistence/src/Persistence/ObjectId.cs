/*
 * Wraps a LiteDB ObjectId in a generic Tag whose type argument holds no data and only keeps ids of
 * different record kinds apart. Because Equals checks for the same Tag<T>, a Tag<ImageIdTag> never
 * equals a Tag<MeasurementIdTag> over the same ObjectId. Text, hash and ordering defer to the
 * wrapped ObjectId.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class ObjectId
    {
        [Serializable]
        public partial class Tag<T> : IComparable
        {
            internal LiteDB.ObjectId objId;

            public Tag(LiteDB.ObjectId objId)
            {
                this.objId = objId;
            }

            public override string ToString() => objId.ToString();

            public override int GetHashCode() => objId.GetHashCode();

            /// <summary>
            /// Returns Some for text the LiteDB ObjectId constructor accepts; any exception it
            /// throws yields null, which F# reads as None.
            /// </summary>
            public static FSharpOption<Tag<T>> TryParse(string str)
            {
                try
                {
                    return FSharpOption<Tag<T>>.Some(new Tag<T>(new LiteDB.ObjectId(str)));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public override bool Equals(object obj)
            {
                return obj is Tag<T> other && objId.Equals(other.objId);
            }

            /// <summary>
            /// A null or wrongly typed argument, or any failure in the comparison, surfaces as an
            /// ArgumentException with no message.
            /// </summary>
            int IComparable.CompareTo(object other)
            {
                try
                {
                    var otherId = (Tag<T>)other;
                    return objId.CompareTo(otherId.objId);
                }
                catch (Exception)
                {
                    throw new ArgumentException();
                }
            }
        }
    }
}
