/*
 * Holds a closed type and its generic definition, which the static constructor computes once on
 * first use of the class.
 */
using System;
using TORRETO.TouchPersistence.Persistence;

namespace TORRETO.TouchPersistence.Persistence.LiteDb;

public static partial class FSharpTypes
{
    internal static readonly Type Option = typeof(ObjectId.Tag<object>);
    internal static readonly Type OptionDef;

    internal static int Flags = 0;

    static FSharpTypes()
    {
        // Falls back to the type itself when it isn't generic, because GetGenericTypeDefinition
        // throws on non-generic types.
        OptionDef = Option.IsGenericType ? Option.GetGenericTypeDefinition() : Option;
    }

}
