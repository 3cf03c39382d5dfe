/*
 * Defines the command, result and marker types a Router works with, as F#-style unions and records
 * written out in C#. Cmd has two cases: Server pairs a ClientMsg callback with a ServerRequest,
 * and Stop is one shared instance. TestResult holds a code, a client id and an actor reference
 * that takes Cmd messages, and it gets structural equality, hashing and ordering over those three
 * fields. Crash, CrashAfterWorkflow and TestStop have a single case and no data, so any two
 * non-null instances of one of them are equal. ToString formats through F#'s "%+A" printer.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal abstract class Cmd
        {
            /// <summary>
            /// These constants match the values returned by Tag: Server is 0 and Stop is 1.
            /// </summary>
            public static class Tags { public const int Server = 0; public const int Stop = 1; }
            /// <summary>
            /// Stop carries no data, so one instance is built once and returned by the Stop
            /// property. StopCase's constructor can still be called inside the assembly, so IsStop
            /// and Tag use a type test rather than comparing against this instance.
            /// </summary>
            private static readonly Cmd StopInstance = new StopCase();

            internal Cmd()
            {
            }

            /// <summary>
            /// Every call allocates a new Server case. Neither argument is checked for null.
            /// </summary>
            internal static Cmd NewServer(FSharpFunc<ClientMsg, Unit> item1, ServerRequest item2)
            {
                return new Server(item1, item2);
            }

            internal bool IsServer => this is Server;

            internal static Cmd Stop => StopInstance;

            internal bool IsStop => this is StopCase;

            /// <summary>
            /// Tag comes from a type test, so any instance that is not a StopCase, Server included,
            /// reports 0.
            /// </summary>
            internal int Tag => this is StopCase ? 1 : 0;

            public override string ToString()
            {
                // "%+A" prints the case name together with its field values, for example the two
                // items of a Server.
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Cmd, string>, Unit, string, string, Cmd>("%+A")).Invoke(this);
            }

            [Serializable]
            internal class Server : Cmd
            {
                internal Server(FSharpFunc<ClientMsg, Unit> item1, ServerRequest item2)
                {
                    Item1 = item1;
                    Item2 = item2;
                }

                /// <summary>
                /// The CompilationMapping field index (case 0, field 0 and field 1) lets F#
                /// reflection and printing treat these properties as the case's fields in order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                internal FSharpFunc<ClientMsg, Unit> Item1 { get; }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                internal ServerRequest Item2 { get; }
            }

            [Serializable]
            internal class StopCase : Cmd
            {
                internal StopCase()
                {
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class TestResult : IEquatable<TestResult>, IStructuralEquatable, IComparable<TestResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The values are stored as given, with no validation.
            /// </summary>
            internal TestResult(int code, int clientId, Akkling.ActorRefs.IActorRef<Cmd> act)
            {
                this.code = code;
                this.clientId = clientId;
                this.act = act;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal int code { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal int clientId { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal Akkling.ActorRefs.IActorRef<Cmd> act { get; }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<TestResult, string>, Unit, string, string, TestResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// The typed overload runs the three-field comparison with F#'s generic comparer.
            /// </summary>
            public int CompareTo(TestResult obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is not a TestResult.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((TestResult)obj);
            }

            /// <summary>
            /// Ordering is lexicographic: code first, then clientId, then act through the supplied
            /// comparer. For example, (1, 9, a) sorts before (2, 0, b) because the codes differ,
            /// while (2, 3, a) against (2, 5, b) is settled by clientId alone. A null argument
            /// places this instance after it (returns 1).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (TestResult)obj;
                if (other == null)
                {
                    return 1;
                }
                int result = code.CompareTo(other.code);
                if (result != 0)
                {
                    return result;
                }
                result = clientId.CompareTo(other.clientId);
                if (result != 0)
                {
                    return result;
                }
                return LanguagePrimitives.GenericComparisonWithComparer(comp, act, other.act);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The fields are folded in reverse order: act, then clientId, then code. Each step
                // adds the field's hash, the running hash shifted left 6 and right 2, and a fixed
                // constant. Starting from 0, the first step gives the constant plus act's hash.
                // Equal fields give equal hashes, which keeps this consistent with Equals.
                int hash = 0;
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, act) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (clientId + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (code + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Only act goes through the supplied comparer; the two ints are compared directly.
            /// Null or a non-TestResult gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as TestResult;
                if (other == null)
                {
                    return false;
                }
                return code == other.code
                    && clientId == other.clientId
                    && LanguagePrimitives.GenericEqualityWithComparer(comp, act, other.act);
            }

            /// <summary>
            /// act is compared with F#'s default generic equality, without a caller-supplied
            /// comparer.
            /// </summary>
            public bool Equals(TestResult obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return code == obj.code
                    && clientId == obj.clientId
                    && LanguagePrimitives.GenericEqualityER(act, obj.act);
            }

            /// <summary>
            /// Anything that is not a TestResult, null included, is unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as TestResult;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class Crash : IEquatable<Crash>, IStructuralEquatable, IComparable<Crash>, IComparable, IStructuralComparable
        {
            public static class Tags { public const int Crash = 0; }
            /// <summary>
            /// The case has no fields, so one shared instance is created here and returned by
            /// Instance.
            /// </summary>
            private static readonly Crash UniqueInstance = new Crash();

            internal Crash()
            {
            }

            internal static Crash Instance => UniqueInstance;

            internal int Tag => 0;

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Crash, string>, Unit, string, string, Crash>("%+A")).Invoke(this);
            }

            /// <summary>
            /// With no data to compare, any non-null Crash ranks equal (0) and null ranks lower
            /// (returns 1).
            /// </summary>
            public int CompareTo(Crash obj)
            {
                return obj != null ? 0 : 1;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Crash)obj);
            }

            /// <summary>
            /// comp is ignored. The cast throws when obj is a different type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                return (Crash)obj != null ? 0 : 1;
            }

            /// <summary>
            /// A constant hash is consistent with every Crash being equal to every other.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return 0;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// This type test returns false for null and for other types.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is Crash;
            }

            public bool Equals(Crash obj)
            {
                // Any non-null Crash is equal, whether or not it is the shared instance.
                return obj != null;
            }

            public override bool Equals(object obj)
            {
                var other = obj as Crash;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class CrashAfterWorkflow : IEquatable<CrashAfterWorkflow>, IStructuralEquatable, IComparable<CrashAfterWorkflow>, IComparable, IStructuralComparable
        {
            public static class Tags { public const int CrashAfterWorkflow = 0; }
            /// <summary>
            /// As with Crash, one field-less instance is shared through Instance.
            /// </summary>
            private static readonly CrashAfterWorkflow UniqueInstance = new CrashAfterWorkflow();

            internal CrashAfterWorkflow()
            {
            }

            internal static CrashAfterWorkflow Instance => UniqueInstance;

            internal int Tag => 0;

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<CrashAfterWorkflow, string>, Unit, string, string, CrashAfterWorkflow>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A non-null argument ranks equal (0) and null returns 1, because there is no data to
            /// order by.
            /// </summary>
            public int CompareTo(CrashAfterWorkflow obj)
            {
                return obj != null ? 0 : 1;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((CrashAfterWorkflow)obj);
            }

            /// <summary>
            /// The comparer is unused, and the cast throws for any type other than
            /// CrashAfterWorkflow.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                return (CrashAfterWorkflow)obj != null ? 0 : 1;
            }

            /// <summary>
            /// Every instance hashes to 0, which matches the rule that all instances are equal.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return 0;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The type test makes both null and foreign types unequal.
                return obj is CrashAfterWorkflow;
            }

            public bool Equals(CrashAfterWorkflow obj)
            {
                return obj != null;
            }

            /// <summary>
            /// Only another CrashAfterWorkflow can be equal, and then the typed overload returns
            /// true.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as CrashAfterWorkflow;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed partial class TestStop : IEquatable<TestStop>, IStructuralEquatable, IComparable<TestStop>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The single tag, 0, matches the constant Tag below.
            /// </summary>
            public static class Tags { public const int TestStop = 0; }
            private static readonly TestStop UniqueInstance = new TestStop();

            internal TestStop()
            {
            }

            /// <summary>
            /// The shared instance is the usual value to pass; other instances built with the
            /// internal constructor still share tag 0.
            /// </summary>
            internal static TestStop Instance => UniqueInstance;

            internal int Tag => 0;
        }
    }
}
