/*
 * Represents a hostname and port as one immutable value with equality, ordering and hashing over
 * both fields. Comparisons check the host first, using ordinal string comparison, and check the
 * port only when the hosts match. Equality uses ordinal string equality plus port equality.
 * Hashing mixes in the port first and then the host. ToString renders the record with F#'s "%+A"
 * structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace TORRETO.FsUtilities
{
    public static class EndPoint
    {
        /// <summary>A class representing a <c>hostname:port</c> endpoint.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class HostPort : IEquatable<EndPoint.HostPort>, IStructuralEquatable, IComparable<EndPoint.HostPort>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for hostname, assigned by the constructor and hidden from the debugger
            /// view.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string host;

            /// <summary>
            /// Backing field for port, read by comparisons, equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int portNumber;

            /// <summary>The hostname of the machine (e.g. <c>"my-computer.com"</c> or <c>"localhost"</c>).</summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string hostname => host;
            /// <summary>The port the service expecting communication is operating on.</summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int port => portNumber;
            /// <summary>
            /// Stores both values without validation, so a null host or a negative port is
            /// accepted.
            /// </summary>
            public HostPort(string hostname, int port)
            {
                host = hostname;
                portNumber = port;
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EndPoint.HostPort, string>>(new PrintfFormat<FSharpFunc<EndPoint.HostPort, string>, Unit, string, string, EndPoint.HostPort>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A non-null instance sorts after null. For example, ("a.com", 80) against ("a.com",
            /// 443) has equal hosts, so the ports decide and 80 &lt; 443 gives -1.
            /// </summary>
            public int CompareTo(EndPoint.HostPort obj)
            {
                if ((EndPoint.HostPort)this != null)
                {
                    if (obj != null)
                    {
                        int num = 0;
                        // The raw ordinal difference is returned as-is, so callers should test
                        // only its sign. For example, "b" against "a" gives a positive number that
                        // need not be 1.
                        num = string.CompareOrdinal(host, obj.host);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num2 = portNumber;
                        int num3 = obj.portNumber;
                        if (num2 < num3)
                        {
                            return -1;
                        }
                        // Port comparison is normalised to -1, 0 or 1.
                        return (num2 > num3) ? 1 : 0;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                // A non-null argument that is not a HostPort throws InvalidCastException here. A
                // null argument reaches the null branch and returns 1.
                return CompareTo((EndPoint.HostPort)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Has the same ordering as the typed CompareTo, with the cast done up front, so a
                // foreign type throws.
                EndPoint.HostPort other = (EndPoint.HostPort)obj;
                if ((EndPoint.HostPort)this != null)
                {
                    if ((EndPoint.HostPort)obj != null)
                    {
                        int num = 0;
                        num = string.CompareOrdinal(host, other.host);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num2 = portNumber;
                        int num3 = other.portNumber;
                        if (num2 < num3)
                        {
                            return -1;
                        }
                        return (num2 > num3) ? 1 : 0;
                    }
                    return 1;
                }
                if ((EndPoint.HostPort)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if ((EndPoint.HostPort)this != null)
                {
                    int num = 0;
                    // Starting from 0, the shift terms vanish, so for port 80 this is just the
                    // constant plus 80.
                    num = -1640531527 + (portNumber + ((num << 6) + (num >> 2)));
                    int num2 = -1640531527;
                    string text = host;
                    int num3;
                    if (text != null)
                    {
                        num3 = ((object)text).GetHashCode();
                    }
                    else
                    {
                        num3 = 0;
                    }
                    // Folds the host hash into the running value. A null host contributes 0, so it
                    // still hashes without throwing.
                    num = num2 + (num3 + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                // Uses the same combination as the comparer overload, so hashes agree with Equals
                // for equal host and port.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((EndPoint.HostPort)this != null)
                {
                    // Any object that is not a HostPort, including null, is unequal.
                    if (!(obj is EndPoint.HostPort other))
                    {
                        return false;
                    }
                    // string.Equals is ordinal, so "Localhost" and "localhost" differ even though
                    // hostnames are usually case-insensitive.
                    if (string.Equals(host, other.host))
                    {
                        return portNumber == other.portNumber;
                    }
                    return false;
                }
                return obj == null;
            }

            public bool Equals(EndPoint.HostPort obj)
            {
                if ((EndPoint.HostPort)this != null)
                {
                    // A null argument is never equal to an existing instance.
                    if (obj != null)
                    {
                        if (string.Equals(host, obj.host))
                        {
                            return portNumber == obj.portNumber;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // The type test fails for null and for other types, so only HostPort arguments
                // reach the typed Equals.
                if (!(obj is EndPoint.HostPort obj2))
                {
                    return false;
                }
                return Equals(obj2);
            }
        }
    }
}
