/*
 * Adds comparison, hashing, equality and a closed-door check to MotorDoorState. Every one of these
 * looks only at _tag: ordering uses the tag difference, and a null argument counts as smaller than
 * a non-null instance.
 */
namespace TORRETO.FablePoc.WebGateway
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;

    public static partial class Shared
    {
        public sealed partial class MotorDoorState : IEquatable<MotorDoorState>, IStructuralEquatable, IComparable<MotorDoorState>, IComparable, IStructuralComparable
        {
            public override String ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MotorDoorState, String>, Unit, string, string, MotorDoorState>("%+A")).Invoke(this);
            /// <summary>
            /// When this is non-null, a null obj gives 1 and two instances subtract their tags, so
            /// tags 2 and 5 give -3; the null-this branches give -1 against a non-null obj and 0
            /// against null.
            /// </summary>
            public int CompareTo(MotorDoorState obj) => !(this is { }) ? !((object)obj is null) ? -1 : 0 : !((object)obj is null) ? _tag - obj._tag : 1;
            public int CompareTo(object obj) => CompareTo((MotorDoorState)obj);
            public int CompareTo(object obj, IComparer comp)
            {
                MotorDoorState motorDoorState = (MotorDoorState)obj;
                if (this is null) return !((object)obj is null) ? -1 : 0;
                return !((object)obj is null) ? _tag - motorDoorState._tag : 1;
            }
            /// <summary>
            /// The hash is the tag itself and does not depend on the comparer passed in.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => !(this is { }) ? 0 : _tag;
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp) => this is { } ? obj is MotorDoorState motorDoorState && _tag == motorDoorState._tag : (object)obj is null;
            /// <summary>
            /// IsClosed is true only when this has the same tag as DoorClosed, because the
            /// structural Equals checks only the type and the tag.
            /// </summary>
            public bool IsClosed() => this.Equals(DoorClosed, LanguagePrimitives.GenericEqualityComparer);
            public bool Equals(MotorDoorState obj) => this is { } ? !((object)obj is null) && _tag == obj._tag : (object)obj is null;
            /// <summary>
            /// A null or non-MotorDoorState argument fails the pattern and returns false before the
            /// typed Equals runs.
            /// </summary>
            public override bool Equals(object obj) => obj is MotorDoorState motorDoorState && Equals(motorDoorState);
        }
    }
}
