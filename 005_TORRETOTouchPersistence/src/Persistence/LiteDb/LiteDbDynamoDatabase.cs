/*
 * Opens one LiteDB file and exposes its experiment-info, measurement and image collections through
 * IDynamoDatabase.IDatabase. Config is a record of file name and read-only flag, with structural
 * equality, ordering and hashing over those two fields. Database builds a mapper, lets each
 * collection module register its defaults on it, opens the file with it, and hands the single
 * client to all three collection wrappers. Disposing the Database disposes that client.
 */
using System;
using Microsoft.FSharp.Core;
using LiteDB;
using System.Collections;
using System.Diagnostics;

namespace TORRETO.TouchPersistence.Persistence.LiteDb;

public static class LiteDbDynamoDatabase
{
    /// <summary>
    /// Offers a parameterless constructor with setters alongside the two-argument constructor, so a
    /// Config can be filled in field by field or built in one call.
    /// </summary>
    [Serializable]
    [CLIMutable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Config : IEquatable<Config>, IStructuralEquatable, IComparable<Config>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string filename;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Filename
        {
            get => filename;
            set => filename = value;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool readOnly;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool ReadOnly
        {
            get => readOnly;
            set => readOnly = value;
        }

        public Config(string filename, bool readOnly)
        {
            this.filename = filename;
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Leaves filename null and readOnly false until the setters are used.
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// The F# "%+A" format prints the record with its field names, such as Filename and
        /// ReadOnly.
        /// </summary>
        public override string ToString() { return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Config, string>>(new PrintfFormat<FSharpFunc<Config, string>, Unit, string, string, Config>("%+A")).Invoke(this); }

        /// <summary>
        /// Orders ordinally by filename first; only equal names fall through to readOnly, where
        /// false sorts before true. Example: ("a.db", true) against ("b.db", false) returns a
        /// negative number from the names alone. A null argument returns 1.
        /// </summary>
        public int CompareTo(Config obj)
        {
            if (this == null) return 0;
            else if (obj == null) return 1;
            else
            {
                int num;
                var comp = LanguagePrimitives.GenericComparer;
                num = string.CompareOrdinal(this.filename, obj.filename);
                if (num < 0) return num;
                if (num > 0) return num;
                comp = LanguagePrimitives.GenericComparer;
                return Operators.Compare(this.readOnly, obj.readOnly);
            }
        }

        /// <summary>
        /// A non-Config argument fails the cast with InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) { return CompareTo((Config)obj); }

        /// <summary>
        /// Uses the same ordering as CompareTo(Config), filename ordinally and then readOnly. The
        /// cast runs first, so a null argument still reaches the null check and returns 1.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Config config = (Config)obj;
            if (this == null) return 0;
            else if (obj == null) return 1;
            else
            {
                int num = string.CompareOrdinal(this.filename, config.filename);
                if (num < 0) return num;
                if (num > 0) return num;
                return Operators.Compare(this.readOnly, config.readOnly);
            }
        }

        /// <summary>
        /// Folds readOnly (as 0 or 1) and then the filename's hash into a running value, with a
        /// null filename counting as 0. Configs that are equal under Equals always get the same
        /// hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num;
            if (this == null) return 0;
            else
            {
                num = 0;
                num = -1640531527 + ((this.readOnly ? 1 : 0) + (num << 6) + (num >> 2));
                return -1640531527 + (((this.filename != null) ? this.filename.GetHashCode() : 0) + (num << 6) + (num >> 2));
            }
        }

        public override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

        /// <summary>
        /// Any argument that is not a Config gives false. Otherwise the names are compared
        /// ordinally, and readOnly decides only when the names match.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            Config config;
            if (this == null) return obj == null;
            else if ((config = (obj as Config)) == null) return false;
            else
            {
                if (string.Equals(this.filename, config.filename)) return this.readOnly == config.readOnly;
                return false;
            }
        }

        public bool Equals(Config obj)
        {
            if (this == null) return obj == null;
            else if (obj == null) return false;
            else
            {
                if (string.Equals(this.filename, obj.filename)) return this.readOnly == obj.readOnly;
                return false;
            }
        }

        /// <summary>
        /// Routes Config arguments to the typed overload, so all equality paths agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            Config config;
            if ((config = (obj as Config)) != null) return Equals(config);
            return false;
        }
    }

    /// <summary>
    /// Owns one LiteDatabase client and one wrapper per collection, all reading and writing the
    /// same file.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Database : IDynamoDatabase.IDatabase
    {
        internal LiteDatabase client;
        internal ExperimentInfo.DatabaseExperimentInfo experimentInfos;
        internal Measurement.DatabaseMeasurement measurements;
        internal Image.DatabaseImage images;

        /// <summary>
        /// Opens (or creates) the file named in config, with the F# type mapper and the default
        /// records of the three collections registered.
        /// </summary>
        public Database(Config config)
        {
            // All default registrations happen before the mapper is passed to LiteDatabase, since
            // the database receives this mapper when it is built.
            var mapper = new FSharpTypes.Mapper();
            ExperimentInfo.registerDefaults(mapper);
            Measurement.registerDefaults(mapper);
            Image.registerDefaults(mapper);
            // ReadOnly in the connection string is copied straight from Config, so a read-only
            // config opens the file without write access.
            client = new LiteDatabase(new ConnectionString { Filename = config.Filename, ReadOnly = config.ReadOnly }, mapper);
            // The three wrappers get the same client instance, so their collections share one file
            // and one connection.
            experimentInfos = new ExperimentInfo.DatabaseExperimentInfo(client);
            measurements = new Measurement.DatabaseMeasurement(client);
            images = new Image.DatabaseImage(client);
        }

        ILiteDatabase IDynamoDatabase.IDatabase.Client => client;
        Persistence.ExperimentInfo.IDatabaseExperimentInfo IDynamoDatabase.IDatabase.ExperimentInfos => experimentInfos;
        Persistence.Measurement.IDatabaseMeasurement IDynamoDatabase.IDatabase.Measurements => measurements;
        Persistence.Image.IDatabaseImage IDynamoDatabase.IDatabase.Images => images;

        /// <summary>
        /// Only the client is disposed; the collection wrappers own no separate resources to
        /// release here.
        /// </summary>
        void IDisposable.Dispose() { client.Dispose(); }
    }
}
