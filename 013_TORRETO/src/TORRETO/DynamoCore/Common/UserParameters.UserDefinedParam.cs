/*
 * Defines two record types nested in UserParameters. UserDefinedParam is a triple of strings kept
 * in mr, ms and mt, with equality, ordering and hashing that all read those same three strings.
 * PlateUserParameters gathers a plate run's settings into one object: counts and timings,
 * temperature options, laser options, well selection, workflow, sealing, plates, samples, solvents
 * and a list of UserDefinedParam entries. Both types take every value through the constructor and
 * expose it only through getters that have no setters. The CompilationMapping attributes give each
 * property its record field position, which F# reflection and the %+A printer in ToString follow.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace TORRETO.DynamoCore.Common;
public static partial class UserParameters
{
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class UserDefinedParam : global::System.IEquatable<UserParameters.UserDefinedParam>, global::System.Collections.IStructuralEquatable, global::System.IComparable<UserParameters.UserDefinedParam>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Marks value as record field 1 for F# reflection and printing. The getter returns ms,
        /// which the constructor fills from its value argument.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string value
        {
            get
            {
                return this.ms;
            }
        }
        /// <summary>
        /// Marks unit as record field 2. The getter returns mt, which the constructor fills from
        /// its unit argument.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public string unit
        {
            get
            {
                return this.mt;
            }
        }
        /// <summary>
        /// Stores the three arguments as given, with no check, so any of them may be null. The
        /// members below all accept null strings: CompareOrdinal sorts null before every string,
        /// String.Equals treats two nulls as equal, and the hash counts a null string as 0.
        /// </summary>
        public UserDefinedParam(string name, string value, string unit)
        {
            this.mr = name;
            this.ms = value;
            this.mt = unit;
        }
        public override string ToString()
        {
            // Formats the instance with F#'s structured %+A specifier, which prints it as a record
            // with its field names and values rather than the type name.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.UserDefinedParam, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.UserDefinedParam, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam>("%+A")).Invoke(this);
        }
        public override sealed int GetHashCode()
        {
            // Routes to the structural overload, so the hash comes from the same three strings
            // that Equals compares. Instances that are equal therefore always give equal hashes.
            return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Orders instances lexicographically: first by mr, then by ms, then by mt, each compared
        /// with ordinal, case-sensitive char codes. A later string is read only when every earlier
        /// one ties.
        /// </summary>
        public int CompareTo(UserParameters.UserDefinedParam obj)
        {
            if ((object)this != null)
            {
                if ((object)obj != null)
                {
                    int num = 0;
                    // Example: ("a","1","kg") against ("a","2","g"). mr ties with 0, so control
                    // falls through to ms, where "1" against "2" is negative. That result is
                    // returned, so the first instance sorts first even though "kg" sorts after
                    // "g".
                    num = global::System.String.CompareOrdinal(this.mr, obj.mr);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    // Reached only when the mr strings are ordinally identical, or both null.
                    num = global::System.String.CompareOrdinal(this.ms, obj.ms);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    // The result is 0 only when all three string pairs match ordinally. This
                    // agrees with Equals, which tests the same three strings with ordinal
                    // String.Equals.
                    return global::System.String.CompareOrdinal(this.mt, obj.mt);
                }
                // A non-null instance sorts after a null argument, so nulls come first in an
                // ascending sort.
                return 1;
            }
            else
            {
                // Null-receiver branch: two nulls compare as 0, and null sorts before any
                // instance.
                if ((object)obj != null)
                {
                    return -1;
                }
                return 0;
            }
        }
        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type. A null argument
            // casts to null and reaches the typed overload, which returns 1.
            return this.CompareTo((UserParameters.UserDefinedParam)obj);
        }
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // comp is never consulted, so this gives the same order as CompareTo(UserDefinedParam)
            // whatever comparer the caller supplies. The early cast throws for a
            // non-UserDefinedParam argument before any comparing starts.
            global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam other = (UserParameters.UserDefinedParam)obj;
            if ((object)this != null)
            {
                if ((object)((UserParameters.UserDefinedParam)obj) != null)
                {
                    int num = 0;
                    num = global::System.String.CompareOrdinal(this.mr, other.mr);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    num = global::System.String.CompareOrdinal(this.ms, other.ms);
                    if (num < 0)
                    {
                        return num;
                    }
                    else if (num > 0)
                    {
                        return num;
                    }
                    return global::System.String.CompareOrdinal(this.mt, other.mt);
                }
                // Same null ordering as the typed overload: a present instance sorts after null.
                return 1;
            }
            else
            {
                // Null-receiver branch: 0 when the argument is also null, and -1 otherwise.
                if ((object)((UserParameters.UserDefinedParam)obj) != null)
                {
                    return -1;
                }
                return 0;
            }
        }
        /// <summary>
        /// Builds the hash from the three strings' own GetHashCode values. comp is never used, so
        /// the result does not depend on the comparer passed in.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            if ((object)this != null)
            {
                int num = 0;
                // Each step adds a fixed constant, the field's hash, and a shift-mixed copy of the
                // running value: (num << 6) + (num >> 2), where >> keeps the sign. Arithmetic is
                // unchecked, so overflow wraps instead of throwing. Example: with mt null and num
                // starting at 0, this line yields -1640531527 + (0 + 0) = -1640531527.
                num = -1640531527 + (((this.mt == null) ? 0 : ((object)this.mt).GetHashCode()) + ((num << 6) + (num >> 2)));
                // Folds in ms on top of the mixed mt result, so swapping the contents of two
                // fields usually changes the hash.
                num = -1640531527 + (((this.ms == null) ? 0 : ((object)this.ms).GetHashCode()) + ((num << 6) + (num >> 2)));
                // mr goes in last. This is the reverse of the comparison order, which has no
                // bearing on correctness, because only equal inputs need equal hashes.
                num = -1640531527 + (((this.mr == null) ? 0 : ((object)this.mr).GetHashCode()) + ((num << 6) + (num >> 2)));
                return num;
            }
            // Null-receiver branch, reached only when the method is invoked with a null this.
            return 0;
        }
        public override sealed bool Equals(object obj)
        {
            global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam other;
            // The as-cast returns null for null or for any other type, so those inputs return
            // false instead of throwing.
            if ((object)(other = obj as global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam) != null)
            {
                return this.Equals(other);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// comp is never consulted. Equality is always ordinal string equality on mr, ms and mt,
        /// matching the typed Equals.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            if ((object)this != null)
            {
                global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam other;
                if ((object)(other = obj as global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam) != null)
                {
                    // String.Equals is ordinal and case-sensitive, so "Kg" and "kg" differ. Two
                    // null strings count as equal.
                    if (global::System.String.Equals(this.mr, other.mr))
                    {
                        if (global::System.String.Equals(this.ms, other.ms))
                        {
                            return global::System.String.Equals(this.mt, other.mt);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Null-receiver branch: equal only to another null.
                return (object)obj == null;
            }
        }
        /// <summary>
        /// Checks mr, then ms, then mt, and stops at the first mismatch. A null argument returns
        /// false when this is not null.
        /// </summary>
        public bool Equals(UserParameters.UserDefinedParam obj)
        {
            if ((object)this != null)
            {
                if ((object)obj != null)
                {
                    if (global::System.String.Equals(this.mr, obj.mr))
                    {
                        if (global::System.String.Equals(this.ms, obj.ms))
                        {
                            return global::System.String.Equals(this.mt, obj.mt);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Null-receiver branch: true only if the argument is also null.
                return (object)((global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam)obj) == null;
            }
        }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class PlateUserParameters : global::System.IEquatable<UserParameters.PlateUserParameters>, global::System.Collections.IStructuralEquatable, global::System.IComparable<UserParameters.PlateUserParameters>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The readonly fields mu through nv hold the 28 record values, one per constructor
        /// argument, in the same order as the Field indices 0 to 27 on the properties.
        /// DebuggerBrowsable Never hides them in the debugger, so the named properties are shown
        /// instead.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int mu;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int mv;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int mw;
        /// <summary>
        /// mx is a double and takes acquisitionTime as passed, with no unit conversion or range
        /// check.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double mx;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp my;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double mz;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool na;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool nb;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool nc;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double nd;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double ne;
        /// <summary>
        /// In FSharpOption fields, F#'s None is stored as a null reference. Check for None with
        /// FSharpOption&lt;T&gt;.get_IsNone or a null test, not by reading .Value, which fails on
        /// None.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<string> nf;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<double> ng;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool nh;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool ni;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<double> nj;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<double> nk;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount nl;
        /// <summary>
        /// In FSharpList fields, an empty list is FSharpList&lt;T&gt;.Empty rather than null. The
        /// constructor still stores whatever reference it is given.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::TORRETO.DynamoCore.Instrument.PlateTypes.Position> nm;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.WellParameters> nn;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<string> no;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Common.UserParameters.Workflow np;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Common.UserParameters.WellSealant nq;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<Plates.Plate> nr;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Plates.Plate> ns;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.Samples.Sample> nt;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Solvents.Solvent> nu;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam> nv;
        /// <summary>
        /// numberOfMeasurements is record field 0, the first property in F# field order. Like every
        /// getter here, it returns its backing field unchanged.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public int numberOfMeasurements
        {
            get
            {
                return mu;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public int numberOfAcquisitions
        {
            get
            {
                return this.mv;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public int numberOfScans
        {
            get
            {
                return this.mw;
            }
        }
        /// <summary>
        /// Getters for doubles such as acquisitionTime and the timing fields return the stored
        /// value as is. A zero or negative value is kept if the caller passed one.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public double acquisitionTime
        {
            get
            {
                return this.mx;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public global::TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp temperatureRamp
        {
            get
            {
                return this.my;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public double startingTemperature
        {
            get
            {
                return this.mz;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public bool waitForInitialTempLock
        {
            get
            {
                return this.na;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public bool n2PurgeAlwaysOn
        {
            get
            {
                return this.nb;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
        public bool captureImage
        {
            get
            {
                return this.nc;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
        public double timeBetweenMeasurements
        {
            get
            {
                return this.nd;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
        public double timeBetweenScans
        {
            get
            {
                return this.ne;
            }
        }
        /// <summary>
        /// measurementsLabel is optional. When it was not given, the getter returns null, which is
        /// the None case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
        public FSharpOption<string> measurementsLabel
        {
            get
            {
                return this.nf;
            }
        }
        /// <summary>
        /// postCollectionSetPoint is also optional, so callers must handle None (null) before
        /// reading Value.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
        public FSharpOption<double> postCollectionSetPoint
        {
            get
            {
                return this.ng;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
        public bool disableLaser
        {
            get
            {
                return this.nh;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
        public bool autoAttenuationEnabled
        {
            get
            {
                return this.ni;
            }
        }
        /// <summary>
        /// laserPower and attenuationLevel are independent options. Nothing in this type links them
        /// to disableLaser or autoAttenuationEnabled, so any combination can be built.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
        public FSharpOption<double> laserPower
        {
            get
            {
                return this.nj;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
        public FSharpOption<double> attenuationLevel
        {
            get
            {
                return this.nk;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
        public global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount wellCount
        {
            get
            {
                return this.nl;
            }
        }
        /// <summary>
        /// selectedWells and wellsParameters are separate lists. The constructor does not require
        /// their lengths or positions to match.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
        public FSharpList<global::TORRETO.DynamoCore.Instrument.PlateTypes.Position> selectedWells
        {
            get
            {
                return this.nm;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
        public FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.WellParameters> wellsParameters
        {
            get
            {
                return this.nn;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
        public FSharpOption<string> wellPlateCsv
        {
            get
            {
                return this.no;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
        public global::TORRETO.DynamoCore.Common.UserParameters.Workflow workflow
        {
            get
            {
                return this.np;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 22)]
        public global::TORRETO.DynamoCore.Common.UserParameters.WellSealant wellSealing
        {
            get
            {
                return this.nq;
            }
        }
        /// <summary>
        /// plate holds an optional single plate and plates a list. The constructor stores both as
        /// given, with no consistency check between them.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 23)]
        public FSharpOption<Plates.Plate> plate
        {
            get
            {
                return this.nr;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 24)]
        public FSharpList<Plates.Plate> plates
        {
            get
            {
                return this.ns;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 25)]
        public FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.Samples.Sample> samples
        {
            get
            {
                return this.nt;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 26)]
        public FSharpList<Solvents.Solvent> userSolvents
        {
            get
            {
                return this.nu;
            }
        }
        /// <summary>
        /// userDefinedParameters carries the UserDefinedParam triples shown above, so their ordinal
        /// equality and ordering apply to each element.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 27)]
        public FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam> userDefinedParameters
        {
            get
            {
                return this.nv;
            }
        }
        /// <summary>
        /// Takes one argument per record field, 28 in all, in field index order, and copies each
        /// one into its readonly field. Nothing is validated or copied deeply, so the lists and
        /// options passed in are shared with the caller.
        /// </summary>
        public PlateUserParameters(int numberOfMeasurements, int numberOfAcquisitions, int numberOfScans, double acquisitionTime, global::TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp temperatureRamp, double startingTemperature, bool waitForInitialTempLock, bool n2PurgeAlwaysOn, bool captureImage, double timeBetweenMeasurements, double timeBetweenScans, FSharpOption<string> measurementsLabel, FSharpOption<double> postCollectionSetPoint, bool disableLaser, bool autoAttenuationEnabled, FSharpOption<double> laserPower, FSharpOption<double> attenuationLevel, global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount wellCount, FSharpList<global::TORRETO.DynamoCore.Instrument.PlateTypes.Position> selectedWells, FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.WellParameters> wellsParameters, FSharpOption<string> wellPlateCsv, global::TORRETO.DynamoCore.Common.UserParameters.Workflow workflow, global::TORRETO.DynamoCore.Common.UserParameters.WellSealant wellSealing, FSharpOption<Plates.Plate> plate, FSharpList<Plates.Plate> plates, FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.Samples.Sample> samples, FSharpList<Solvents.Solvent> userSolvents, FSharpList<global::TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam> userDefinedParameters)
        {
            this.mu = numberOfMeasurements;
            this.mv = numberOfAcquisitions;
            this.mw = numberOfScans;
            this.mx = acquisitionTime;
            this.my = temperatureRamp;
            this.mz = startingTemperature;
            this.na = waitForInitialTempLock;
            this.nb = n2PurgeAlwaysOn;
            this.nc = captureImage;
            this.nd = timeBetweenMeasurements;
            this.ne = timeBetweenScans;
            this.nf = measurementsLabel;
            this.ng = postCollectionSetPoint;
            this.nh = disableLaser;
            this.ni = autoAttenuationEnabled;
            this.nj = laserPower;
            this.nk = attenuationLevel;
            this.nl = wellCount;
            this.nm = selectedWells;
            this.nn = wellsParameters;
            this.no = wellPlateCsv;
            this.np = workflow;
            this.nq = wellSealing;
            this.nr = plate;
            this.ns = plates;
            this.nt = samples;
            this.nu = userSolvents;
            // Last assignment. Once the constructor returns, no member of this type can change any
            // field.
            this.nv = userDefinedParameters;
        }
        public override string ToString()
        {
            // Uses F#'s %+A structured formatting, so the output lists all 28 fields with their
            // names. Nested lists, options and records are printed through their own formatting.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.PlateUserParameters, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.PlateUserParameters, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters>("%+A")).Invoke(this);
        }
    }
}
