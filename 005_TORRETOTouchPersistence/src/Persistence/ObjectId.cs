using System;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class ObjectId
    {
        [Serializable]
        public partial class TypedId<T> : IComparable
        {
            /// <summary>
            /// The tag type T only separates id kinds at compile time; equality and order use this
            /// value alone.
            /// </summary>
            internal LiteDB.ObjectId objId;

            /// <summary>
            /// Any parse failure becomes None (null) instead of an exception.
            /// </summary>
            public static FSharpOption<TypedId<T>> TryParse(string str)
            {
                try
                {
                    return FSharpOption<TypedId<T>>.Some(new TypedId<T>(new LiteDB.ObjectId(str)));
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public override bool Equals(object obj)
            {
                return obj is TypedId<T> other && objId.Equals(other.objId);
            }

            /// <summary>
            /// Orders by the underlying ObjectId; a null or differently tagged argument raises
            /// ArgumentException as IComparable requires.
            /// </summary>
            int IComparable.CompareTo(object other)
            {
                try
                {
                    var otherId = (TypedId<T>)other;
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
