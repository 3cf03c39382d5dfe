/*
 * Parses "host" or "host:port" strings into an immutable Address record, or into a
 * ParseAddressError union case when the text cannot be read, and sets up shared static defaults
 * used elsewhere. parseAddress splits on ':' and chooses its result by the number of fields found.
 * Address and ParseAddressError supply their own ordinal equality, ordering and hashing, so values
 * work as keys and sort the same way on every run. Each static holder class builds its values
 * once, when the type is first touched, and later reads share those instances.
 */
using System;
using System.Collections;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Support
{
    using MBrace.FsPickler;
    using NLog;

    /// <summary>
    /// Type-level holder that builds a single FsPickler BinarySerializer, together with a named
    /// NLog logger, the first time the class is used.
    /// </summary>
    internal static class StateSerialization
    {
        internal static readonly Logger Log;
        internal static readonly BinarySerializer Serializer;
        /// <summary>
        /// A null FSharpOption is F#'s None, so these three fields always hold None.
        /// </summary>
        internal static readonly FSharpOption<bool> OptionalFlag;
        internal static readonly FSharpOption<ITypeNameConverter> TypeNameConverter;
        internal static readonly FSharpOption<IPicklerResolver> PicklerResolver;

        static StateSerialization()
        {
            Log = LogManager.GetLogger("ServiceUtilities.SaveRestoreState");
            OptionalFlag = null;
            TypeNameConverter = null;
            PicklerResolver = null;
            // The serializer's settings are read from the SaveRestoreState members, not from the
            // None-valued fields set above.
            Serializer = new BinarySerializer(
                TORRETO.FsUtilities.SaveRestoreState.ChecksumDefault,
                TORRETO.FsUtilities.SaveRestoreState.TypeNameConverter,
                TORRETO.FsUtilities.SaveRestoreState.PicklerResolver);
        }
    }

    /// <summary>
    /// Holds the one Address instance returned by NetworkAddress.emptyAddress, so every caller gets
    /// the same object.
    /// </summary>
    internal static class NetworkAddressDefaults
    {
        internal static readonly TORRETO.FsUtilities.NetworkAddress.Address EmptyAddress;

        static NetworkAddressDefaults()
        {
            EmptyAddress = new TORRETO.FsUtilities.NetworkAddress.Address("", 0);
        }
    }
}

namespace TORRETO.FsUtilities
{
    public static class NetworkAddress
    {
        public static Address emptyAddress
        {
            get { return Support.NetworkAddressDefaults.EmptyAddress; }
        }

        /// <summary>
        /// The result is Ok(None) for an input equal to the empty string, Ok(Some address) for a
        /// readable one, and Error for anything else. Nothing is thrown for bad text.
        /// </summary>
        public static FSharpResult<FSharpOption<Address>, ParseAddressError> parseAddress(string address)
        {
            if (string.Equals(address, ""))
            {
                return FSharpResult<FSharpOption<Address>, ParseAddressError>.NewOk(null);
            }
            // The field count decides the case: "db01" gives one field, "db01:8080" two, and
            // "a:b:c" three, which switches on 2 and falls to the default branch.
            string[] fields = address.Split(new char[] { ':' });
            switch (fields.Length - 1)
            {
                // With no colon, the whole string is the host and the port is set to the fixed
                // value 23.
                case 0:
                    return FSharpResult<FSharpOption<Address>, ParseAddressError>.NewOk(
                        FSharpOption<Address>.Some(new Address(fields[0], 23)));
                case 1:
                    int parsedPort;
                    // TryParse rejects empty or non-numeric text, so both "db01:" and "db01:http"
                    // end as PortIsNotANumber, which carries the whole input string.
                    if (int.TryParse(fields[1], out parsedPort))
                    {
                        return FSharpResult<FSharpOption<Address>, ParseAddressError>.NewOk(
                            FSharpOption<Address>.Some(new Address(fields[0], parsedPort)));
                    }
                    return FSharpResult<FSharpOption<Address>, ParseAddressError>.NewError(
                        ParseAddressError.NewPortIsNotANumber(address));
                // Two or more colons are rejected outright, so IPv6-style text such as "::1"
                // cannot be parsed here.
                default:
                    return FSharpResult<FSharpOption<Address>, ParseAddressError>.NewError(
                        ParseAddressError.NewTooManyFieldsInAddressString(address));
            }
        }

        /// <summary>
        /// Immutable record of a host and a port. The fields are set only by the constructor, and
        /// equality, ordering and hashing all use both fields.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Address : IEquatable<Address>, IStructuralEquatable, IComparable<Address>, IComparable, IStructuralComparable
        {
            internal string host;
            internal int portNumber;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string hostname
            {
                get { return host; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int port
            {
                get { return portNumber; }
            }

            public Address(string hostname, int port)
            {
                host = hostname;
                portNumber = port;
            }

            /// <summary>
            /// Renders the record with F#'s structured "%+A" format. Use AddressString for the
            /// plain "host:port" form.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Address, string>>(
                    new PrintfFormat<FSharpFunc<Address, string>, Unit, string, string, Address>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by host with ordinal comparison, then by port. Null sorts before any
            /// instance. For example, ("a", 80) against ("a", 443) has equal hosts, then 80 &lt;
            /// 443, so the result is -1.
            /// </summary>
            public int CompareTo(Address obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int hostOrder = string.CompareOrdinal(host, obj.host);
                if (hostOrder != 0)
                {
                    return hostOrder;
                }
                if (portNumber < obj.portNumber)
                {
                    return -1;
                }
                return portNumber > obj.portNumber ? 1 : 0;
            }

            public int CompareTo(object obj)
            {
                // A non-Address argument throws InvalidCastException from the cast. A null
                // argument falls through to the null case above.
                return CompareTo((Address)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer argument is ignored, so structural comparison gives the same order
                // as the typed CompareTo.
                return CompareTo((Address)obj);
            }

            /// <summary>
            /// The comparer argument is ignored. The hash starts at zero, first mixes in the port,
            /// then mixes that result with the host's hash. Equal records therefore always hash
            /// alike, which keeps hashing in step with Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Because hash is still 0 here, this step reduces to the constant plus portNumber.
                hash = -1640531527 + (portNumber + ((hash << 6) + (hash >> 2)));
                int hostHash = host != null ? host.GetHashCode() : 0;
                hash = -1640531527 + (hostHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer is ignored, and any non-Address value becomes null, so the result is
            /// false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return Equals(obj as Address);
            }

            /// <summary>
            /// Formats with the invariant culture so the port never gets culture-specific digits or
            /// separators. For example, ("db01", 8080) gives "db01:8080", which parseAddress reads
            /// back into an equal Address.
            /// </summary>
            public string AddressString
            {
                get { return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", host, portNumber); }
            }

            /// <summary>
            /// Host equality is ordinal and case-sensitive, so "DB01" and "db01" are different
            /// addresses.
            /// </summary>
            public bool Equals(Address obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return string.Equals(host, obj.host) && portNumber == obj.portNumber;
            }

            public override bool Equals(object obj)
            {
                Address other = obj as Address;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Union of the two parse failures. Each case carries the whole input string that was
        /// rejected.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ParseAddressError : IEquatable<ParseAddressError>, IStructuralEquatable, IComparable<ParseAddressError>, IComparable, IStructuralComparable
        {
            public static class Tags { public const int PortIsNotANumber = 0; public const int TooManyFieldsInAddressString = 1; }
            internal ParseAddressError()
            {
            }

            public static ParseAddressError NewPortIsNotANumber(string _address)
            {
                return new PortIsNotANumber(_address);
            }

            public bool IsPortIsNotANumber
            {
                get { return this is PortIsNotANumber; }
            }

            public static ParseAddressError NewTooManyFieldsInAddressString(string _address)
            {
                return new TooManyFieldsInAddressString(_address);
            }

            public bool IsTooManyFieldsInAddressString
            {
                get { return this is TooManyFieldsInAddressString; }
            }

            /// <summary>
            /// Tag is found by type test: TooManyFieldsInAddressString is 1 and anything else is 0,
            /// matching the Tags constants.
            /// </summary>
            public int Tag
            {
                get { return this is TooManyFieldsInAddressString ? 1 : 0; }
            }

            /// <summary>
            /// Reads the payload of either case, so that comparison, hashing and equality can treat
            /// both cases alike.
            /// </summary>
            private static string AddressOf(ParseAddressError error)
            {
                PortIsNotANumber portError = error as PortIsNotANumber;
                if (portError != null)
                {
                    return portError._address;
                }
                // Any error that is not PortIsNotANumber is cast to TooManyFieldsInAddressString
                // here.
                return ((TooManyFieldsInAddressString)error)._address;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParseAddressError, string>>(
                    new PrintfFormat<FSharpFunc<ParseAddressError, string>, Unit, string, string, ParseAddressError>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case first and then by ordinal comparison of the carried input. Every
            /// PortIsNotANumber therefore sorts before every TooManyFieldsInAddressString.
            /// </summary>
            public int CompareTo(ParseAddressError obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag == otherTag)
                {
                    return string.CompareOrdinal(AddressOf(this), AddressOf(obj));
                }
                // Tags are only 0 or 1, so this subtraction gives -1 or 1 and cannot overflow.
                return thisTag - otherTag;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ParseAddressError)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                return CompareTo((ParseAddressError)obj);
            }

            /// <summary>
            /// Unlike Address, the hash is seeded with the tag. Two cases carrying the same text
            /// therefore usually hash differently.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = Tag;
                string address = AddressOf(this);
                int addressHash = address != null ? address.GetHashCode() : 0;
                hash = -1640531527 + (addressHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return Equals(obj as ParseAddressError);
            }

            /// <summary>
            /// Two errors are equal only when the case and the carried string both match, compared
            /// ordinally.
            /// </summary>
            public bool Equals(ParseAddressError obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (Tag != obj.Tag)
                {
                    return false;
                }
                return string.Equals(AddressOf(this), AddressOf(obj));
            }

            public override bool Equals(object obj)
            {
                ParseAddressError other = obj as ParseAddressError;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Case produced when the text after the single colon does not parse as an int.
            /// </summary>
            [Serializable]
            public class PortIsNotANumber : ParseAddressError
            {
                internal readonly string _address;

                internal PortIsNotANumber(string _address)
                {
                    this._address = _address;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public string address
                {
                    get { return _address; }
                }
            }

            /// <summary>
            /// Case produced when the input contains two or more colons.
            /// </summary>
            [Serializable]
            public class TooManyFieldsInAddressString : ParseAddressError
            {
                internal readonly string _address;

                internal TooManyFieldsInAddressString(string _address)
                {
                    this._address = _address;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string address
                {
                    get { return _address; }
                }
            }
        }
    }
}
