/*
 * Builds the application's standard paths by joining fixed folder and file names onto three root
 * directories (application data, documents, and the folder holding the alive file), plus the
 * assembly directory. Directory properties go through makeAppDataDir or makeDocumentsDir, which
 * format the path and then try to create the folder, so reading such a property also makes sure
 * the folder exists. File properties only format a path. Folder creation failures are logged
 * through the instance's logger instead of being thrown. A three-case installation type decides,
 * through OnInstrument, whether the app counts as running on an instrument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.Common
{
    public static class Directories
    {
        /// <summary>
        /// Holds the root paths and the installation type that every property derives from. Each
        /// property recomputes its path from the current root fields on every access and caches
        /// nothing, so changing a root changes later results.
        /// </summary>
        [Serializable]
        public class AppDirectories
        {
            /// <summary>
            /// The alive file sits under aliveFileDirectory, a root kept apart from app data, and
            /// as with the other file names no folder is created.
            /// </summary>
            public string AliveFile => makeAliveFileFilename("DYNAMOalive.txt");

            /// <summary>
            /// File paths under app data are only formatted. Reading any app-data directory
            /// property such as Logs creates the root as a side effect, because CreateDirectory
            /// also builds missing parent folders.
            /// </summary>
            public string InstrumentFile => makeAppDataFilename("Instrument.txt");

            public string ConfigFile => makeAppDataFilename("Server.config");

            public string HighchartsInfo => makeAppDataFilename("Highcharts.pid");

            /// <summary>
            /// Each read formats the path again and calls createDirectory again. Repeated reads are
            /// harmless because creating a folder that already exists is not an error.
            /// </summary>
            public string DynamoAkkaConfigDir
            {
                get
                {
                    return makeAppDataDir("DynamoAkkaConfig");
                }
            }

            public string Logs
            {
                get
                {
                    return makeAppDataDir("Logs");
                }
            }

            public string LogConfigs
            {
                get
                {
                    return makeAppDataDir("LogConfig");
                }
            }

            /// <summary>
            /// Documents-rooted folders follow the same join-then-create pattern as the app-data
            /// ones, joined onto documentsDirectory instead.
            /// </summary>
            public string Reports
            {
                get
                {
                    return makeDocumentsDir("Reports");
                }
            }

            public string Experiments
            {
                get
                {
                    return makeDocumentsDir("Experiments");
                }
            }

            public string ExperimentsArchive
            {
                get
                {
                    return makeDocumentsDir("ExperimentsArchive");
                }
            }

            public string Downloads
            {
                get
                {
                    return makeDocumentsDir("Downloads");
                }
            }

            public string Analytics
            {
                get
                {
                    return makeDocumentsDir("Analytics");
                }
            }

            public string Test
            {
                get
                {
                    return makeDocumentsDir("Test");
                }
            }

            /// <summary>
            /// Unlike the other properties this uses Path.Combine on assemblyDirectory and creates
            /// nothing. The relative part still embeds its own backslash.
            /// </summary>
            public string QRDownloadApp => Path.Combine(assemblyDirectory, "QRDownloadApp\\dist");

            public string Solvents
            {
                get
                {
                    return makeDocumentsDir("Solvents");
                }
            }

            public string Cuvettes
            {
                get
                {
                    return makeDocumentsDir("Cuvettes");
                }
            }

            public string LeakCheck
            {
                get
                {
                    return makeDocumentsDir("LeakCheck");
                }
            }

            public string Presets
            {
                get
                {
                    return makeDocumentsDir("Presets");
                }
            }

            public string Persistence
            {
                get
                {
                    return makeDocumentsDir("Persistence");
                }
            }

            /// <summary>
            /// The property name and the folder name differ: the folder on disk is Colors.
            /// </summary>
            public string ColorStore
            {
                get
                {
                    return makeDocumentsDir("Colors");
                }
            }

            public string Collections
            {
                get
                {
                    return makeDocumentsDir("Collections");
                }
            }

            /// <summary>
            /// Despite the documents root, this is a file path, so no folder is created. It
            /// resolves to documentsDirectory joined with DataQualityConfig.txt.
            /// </summary>
            public string DataQualityConfigFile => makeDataQualityConfigName("DataQualityConfig.txt");

            public string Starter
            {
                get
                {
                    return makeDocumentsDir("Starter");
                }
            }

            /// <summary>
            /// Returns true for both Instrument and InstrumentFactoryMode and false only for
            /// Desktop, so factory mode also counts as running on an instrument.
            /// </summary>
            public bool OnInstrument()
            {
                var matchValue = installType;
                if (matchValue.IsInstrument)
                {
                    return true;
                }
                else if (matchValue.IsInstrumentFactoryMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Directory.CreateDirectory builds any missing parent folders and succeeds if the
            /// folder already exists. Any exception, such as one for an invalid path or missing
            /// permission, is logged with the path and swallowed, so callers still receive the path
            /// even when the folder could not be made.
            /// </summary>
            internal void createDirectory(string dir)
            {
                try
                {
                    var dirInfo = global::System.IO.Directory.CreateDirectory(dir);
                }
                catch (global::System.Exception exn)
                {
                    NLog.FSharp.Logger logger = this.logger;
                    // The F# format takes one string argument, which Invoke below fills with dir.
                    PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>
                        fmt = new PrintfFormat<
                            FSharpFunc<string, Unit>,
                            Unit,
                            string,
                            Unit,
                            string
                        >(
                            "Failed to create directory %s"
                        );
                    logger.ErrorException<FSharpFunc<string, Unit>>(exn, fmt).Invoke(dir);
                }
            }

            /// <summary>
            /// Formats the root and the name with a backslash between them, for example root
            /// "D:\App" and name "Logs" give "D:\App\Logs". It then tries to create that folder
            /// before returning the path.
            /// </summary>
            internal string makeAppDataDir(string name)
            {
                string wholePath;
                // The curried two-argument formatter is applied with InvokeFast so both strings
                // are supplied in one call. No separator is normalised, so a root that already
                // ends in a backslash yields a doubled one.
                FSharpFunc<string, FSharpFunc<string, string>> formatPath = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s\\%s"));
                wholePath = FSharpFunc<string, string>.InvokeFast<string>(formatPath, appDataDirectory, name);
                createDirectory(wholePath);
                return wholePath;
            }

            /// <summary>
            /// Same join-then-create steps as makeAppDataDir, but rooted at documentsDirectory.
            /// </summary>
            internal string makeDocumentsDir(string name)
            {
                string wholePath;
                FSharpFunc<string, FSharpFunc<string, string>> formatPath = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s\\%s"));
                wholePath = FSharpFunc<string, string>.InvokeFast<string>(formatPath, documentsDirectory, name);
                createDirectory(wholePath);
                return wholePath;
            }

            /// <summary>
            /// Joins like makeAppDataDir but skips createDirectory, because the result names a file
            /// rather than a folder.
            /// </summary>
            internal string makeAppDataFilename(string name)
            {
                FSharpFunc<string, FSharpFunc<string, string>> formatPath = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s\\%s"));
                return FSharpFunc<string, string>.InvokeFast<string>(formatPath, appDataDirectory, name);
            }

            /// <summary>
            /// Joins onto documentsDirectory without creating anything. It is the only file-name
            /// helper rooted there.
            /// </summary>
            internal string makeDataQualityConfigName(string name)
            {
                FSharpFunc<string, FSharpFunc<string, string>> formatPath = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s\\%s"));
                return FSharpFunc<string, string>.InvokeFast<string>(formatPath, documentsDirectory, name);
            }

            /// <summary>
            /// Joins onto aliveFileDirectory without creating anything.
            /// </summary>
            internal string makeAliveFileFilename(string name)
            {
                FSharpFunc<string, FSharpFunc<string, string>> formatPath = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s\\%s"));
                return FSharpFunc<string, string>.InvokeFast<string>(formatPath, aliveFileDirectory, name);
            }

            /// <summary>
            /// Receives the errors that createDirectory catches.
            /// </summary>
            internal NLog.FSharp.Logger logger;

            /// <summary>
            /// Root for QRDownloadApp, combined with Path.Combine instead of the backslash format.
            /// </summary>
            internal string assemblyDirectory;

            /// <summary>
            /// Read by OnInstrument; none of the path properties depend on it.
            /// </summary>
            internal InstallationType installType;

            /// <summary>
            /// Root for Logs, LogConfigs, DynamoAkkaConfigDir and the app-data file names.
            /// </summary>
            internal string appDataDirectory;

            /// <summary>
            /// Root for every makeDocumentsDir folder and for DataQualityConfigFile.
            /// </summary>
            internal string documentsDirectory;

            /// <summary>
            /// Within this class, read only by makeAliveFileFilename.
            /// </summary>
            internal string aliveFileDirectory;
        }

        /// <summary>
        /// Returns whatever instance the referenced static member holds, with no construction here.
        /// Its paths depend on the root fields set on that instance.
        /// </summary>
        public static Directories.AppDirectories directories => global::a.f.Common.Directories.ab;

        /// <summary>
        /// A closed set of three cases identified by an integer tag (Desktop 0, Instrument 1,
        /// InstrumentFactoryMode 2). Each case is kept as one static instance, and equality,
        /// hashing and ordering all reduce to comparing tags.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class InstallationType : IEquatable<InstallationType>, IStructuralEquatable, IComparable<InstallationType>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The only state of the type; every Is check, comparison, hash and equality test reads
            /// it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Created once when the type initialises, and the Desktop getter hands back this same
            /// object each time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstallationType _unique_Desktop = new InstallationType(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstallationType _unique_Instrument = new InstallationType(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstallationType _unique_InstrumentFactoryMode = new InstallationType(2);

            /// <summary>
            /// Accepts any int, but only 0, 1 and 2 match an Is property.
            /// </summary>
            [DebuggerNonUserCode]
            internal InstallationType(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static InstallationType Desktop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Desktop;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsDesktop
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static InstallationType Instrument
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_Instrument;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsInstrument
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static InstallationType InstrumentFactoryMode
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_InstrumentFactoryMode;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsInstrumentFactoryMode
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Read by the Is properties to pick the case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Drives the DebuggerDisplay attribute, printing the case with F# structured
            /// formatting.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstallationType, string>>(new PrintfFormat<FSharpFunc<InstallationType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses F# %+A formatting, so the text shows the case name rather than the type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstallationType, string>>(new PrintfFormat<FSharpFunc<InstallationType, string>, Unit, string, string, InstallationType>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag difference, so Desktop compared with InstrumentFactoryMode gives 0 - 2
            /// = -2 rather than -1, and callers should test only the sign. A null argument sorts
            /// before any instance, so the result is 1.
            /// </summary>
            public int CompareTo(InstallationType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag = _tag;
                        var otherTag = obj._tag;
                        if (tag == otherTag)
                        {
                            return 0;
                        }

                        return tag - otherTag;
                    }

                    return 1;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type. A null
            /// argument passes through and compares as smaller.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InstallationType)obj);
            }

            /// <summary>
            /// Ignores comp and applies the same tag ordering as the typed overload.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InstallationType tupledArg = (InstallationType)obj;
                if (this != null)
                {
                    if ((InstallationType)obj != null)
                    {
                        InstallationType x = this;
                        var tag = x._tag;
                        InstallationType y = tupledArg;
                        var otherTag = y._tag;
                        if (tag == otherTag)
                        {
                            return 0;
                        }

                        return tag - otherTag;
                    }

                    return 1;
                }

                if ((InstallationType)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The hash is the tag itself, so the three cases hash to 0, 1 and 2, consistent with
            /// tag-based equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }

                return 0;
            }

            /// <summary>
            /// Delegates to the comparer overload, which ignores the comparer it is given.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Any object that is not an InstallationType, null included, compares unequal to an
            /// instance.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is InstallationType other)
                    {
                        InstallationType x = this;
                        var tag = x._tag;
                        InstallationType y = other;
                        var otherTag = y._tag;
                        return tag == otherTag;
                    }

                    return false;
                }

                return !(obj != null);
            }

            /// <summary>
            /// Two values are equal when their tags match, so even separately constructed instances
            /// with the same tag count as equal.
            /// </summary>
            public bool Equals(InstallationType obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        InstallationType x = this;
                        var tag = x._tag;
                        InstallationType y = obj;
                        var otherTag = y._tag;
                        return tag == otherTag;
                    }

                    return false;
                }

                return !(obj != null);
            }

            /// <summary>
            /// Routes through the typed Equals after a type test, so an object of another type or
            /// null gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is InstallationType tupledArg)
                {
                    return Equals(tupledArg);
                }

                return false;
            }
        }
    }
}
