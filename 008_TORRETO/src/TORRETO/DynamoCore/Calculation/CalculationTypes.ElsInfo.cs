/*
 * Defines immutable F# style value types for ELS measurement data. ElsEFieldMode is a two-case
 * union that holds either a current amplitude or a voltage amplitude. ElsInfo is a ten-field
 * record that may carry such a mode along with optional radius and mobility data. MeasurementInfo
 * is a record that may hold an ElsInfo next to cuvette, solvent, DLS, SLS and pressurization data.
 * Fields are set in constructors and exposed only through getters. The equality checks shown here
 * treat two NaN doubles as equal, and MeasurementInfo orders records field by field, stopping at
 * the first difference.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using SampleContainer = TORRETO.DynamoCore.Common.SampleContainer.Container;
using ElsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;
using PressurizationData = TORRETO.DynamoCore.Common.Measurements.PressurizationData;
using SlsParameters = TORRETO.DynamoCore.Common.UserParameters.SlsParameters;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CalculationTypes
    {
        public static partial class Measurement
        {
            public abstract partial class ElsEFieldMode : IEquatable<ElsEFieldMode>, IStructuralEquatable, IComparable<ElsEFieldMode>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// First matches the case through a tag, which is 1 for ConstantVoltage and 0 for
                /// anything else, and only then compares the single amplitude. Example:
                /// ConstantVoltage(5.0) against ConstantCurrent(5.0) gives tags 1 and 0, so the
                /// result is false even though the numbers match.
                /// </summary>
                public bool Equals(ElsEFieldMode obj)
                {
                    if (this != null)
                    {
                        // A null argument makes a non-null instance unequal and returns false.
                        if (obj != null)
                        {
                            int thisTag;
                            ElsEFieldMode modeObj = this;
                            // The as cast yields null for the other case, and that is how the tag
                            // becomes 0.
                            ElsEFieldMode voltageMode = modeObj as ElsEFieldMode.ConstantVoltage;
                            if (voltageMode != null)
                            {
                                thisTag = 1;
                            }
                            else
                            {
                                thisTag = 0;
                            }
                            int objTag;
                            ElsEFieldMode otherObj = obj;
                            ElsEFieldMode otherVoltageMode = otherObj as ElsEFieldMode.ConstantVoltage;
                            if (otherVoltageMode != null)
                            {
                                objTag = 1;
                            }
                            else
                            {
                                objTag = 0;
                            }
                            // Different tags mean different cases, so the method returns false
                            // without reading either amplitude.
                            if (thisTag == objTag)
                            {
                                // When this is not ConstantCurrent it is taken as ConstantVoltage.
                                // Both casts succeed because equal tags put obj in the same case
                                // as this.
                                if (!(this is ElsEFieldMode.ConstantCurrent constantCurrent))
                                {
                                    ElsEFieldMode.ConstantVoltage constantVoltage = (ElsEFieldMode.ConstantVoltage)this;
                                    ElsEFieldMode.ConstantVoltage constantVoltage2 = (ElsEFieldMode.ConstantVoltage)obj;
                                    double thisVoltage = constantVoltage._voltageAmplitude;
                                    double objVoltage = constantVoltage2._voltageAmplitude;
                                    // Plain == makes NaN unequal to itself, so the x != x tests
                                    // add the case where both values are NaN. Examples: 2.0 vs 2.0
                                    // gives true, NaN vs NaN gives true, NaN vs 2.0 gives false.
                                    // Also 0.0 and -0.0 count as equal.
                                    return thisVoltage == objVoltage || (thisVoltage != thisVoltage && objVoltage != objVoltage);
                                }
                                // constantCurrent was bound by the pattern test above, and obj is
                                // ConstantCurrent because the tags matched.
                                ElsEFieldMode.ConstantCurrent constantCurrent2 = (ElsEFieldMode.ConstantCurrent)obj;
                                double thisCurrent = constantCurrent._currentAmplitude;
                                double objCurrent = constantCurrent2._currentAmplitude;
                                return thisCurrent == objCurrent || (thisCurrent != thisCurrent && objCurrent != objCurrent);
                            }
                            return false;
                        }
                        return false;
                    }
                    return obj is null;
                }

                /// <summary>
                /// Null, or any object that is not an ElsEFieldMode, gives false before the typed
                /// Equals runs.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    ElsEFieldMode elsEFieldMode = obj as ElsEFieldMode;
                    return elsEFieldMode is not null && Equals(elsEFieldMode);
                }

                /// <summary>
                /// This is the case that gets tag 0 in Equals, and it carries only a current
                /// amplitude.
                /// </summary>
                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                [DebuggerTypeProxy(typeof(ConstantCurrentDebugTypeProxy))]
                [SpecialName]
                public class ConstantCurrent : ElsEFieldMode
                {
                    /// <summary>
                    /// Hidden from debugger windows. The proxy type shows the value through
                    /// currentAmplitude instead.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double _currentAmplitude;

                    /// <summary>
                    /// Marks this getter as field 0 of union case 0 for F# reflection and printing.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    public double currentAmplitude
                    {
                        [DebuggerNonUserCode]
                        get { return _currentAmplitude; }
                    }

                    /// <summary>
                    /// The internal constructor means code outside the assembly cannot build this
                    /// case directly. The value is stored unchecked, so NaN or negative amplitudes
                    /// are accepted.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ConstantCurrent(double _currentAmplitude) { this._currentAmplitude = _currentAmplitude; }
                }
                
                /// <summary>
                /// This is the case that gets tag 1 in Equals, which matches the case index 1 in
                /// its CompilationMapping.
                /// </summary>
                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                [DebuggerTypeProxy(typeof(ConstantVoltageDebugTypeProxy))]
                [SpecialName]
                public class ConstantVoltage : ElsEFieldMode
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double _voltageAmplitude;

                    /// <summary>
                    /// Marks this getter as field 0 of union case 1, so F# tools see the voltage as
                    /// the first field of the second case.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public double voltageAmplitude
                    {
                        [DebuggerNonUserCode]
                        get { return _voltageAmplitude; }
                    }
                    
                    /// <summary>
                    /// Stores the amplitude as given with no range check. The field is readonly, so
                    /// the case cannot change after construction.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ConstantVoltage(double _voltageAmplitude) { this._voltageAmplitude = _voltageAmplitude; }
                }

                /// <summary>
                /// Debugger view for ConstantCurrent that shows only the amplitude, because the raw
                /// field is hidden.
                /// </summary>
                [SpecialName]
                internal class ConstantCurrentDebugTypeProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal ConstantCurrent _obj;

                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    public double currentAmplitude
                    {
                        [DebuggerNonUserCode]
                        get { return _obj._currentAmplitude; }
                    }
                    
                    /// <summary>
                    /// Keeps the inspected instance, and the getter reads that instance's field on
                    /// each access.
                    /// </summary>
                    [DebuggerNonUserCode]
                    public ConstantCurrentDebugTypeProxy(ConstantCurrent obj) { _obj = obj; }
                }
                
                /// <summary>
                /// Debugger view for ConstantVoltage, built the same way as the current proxy.
                /// </summary>
                [SpecialName]
                internal class ConstantVoltageDebugTypeProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal ConstantVoltage _obj;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public double voltageAmplitude
                    {
                        [DebuggerNonUserCode]
                        get { return _obj._voltageAmplitude; }
                    }
                    
                    [DebuggerNonUserCode]
                    public ConstantVoltageDebugTypeProxy(ConstantVoltage obj) { _obj = obj; }
                }
            }
            
            /// <summary>
            /// A record bundling everything that goes with one ELS result. Each getter's
            /// CompilationMapping position, 0 to 9, follows the constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.RecordType)]
            [Serializable]
            public sealed class ElsInfo : IEquatable<ElsInfo>, IStructuralEquatable, IComparable<ElsInfo>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ElsConstants _constants;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ElsParameters _parameters;
                
                /// <summary>
                /// Optional: an FSharpOption that is null means None, that is, no field mode.
                /// Equals compares it through F# generic equality, so a Some value falls back on
                /// ElsEFieldMode's equality.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<ElsEFieldMode> _eFieldMode;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _conductivity;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _electrodeDistance;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _electrodeArea;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _phaseFactor;
                
                /// <summary>
                /// Optional radius data. None is stored as null, and ToString prints it that way.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<ElsDataInfo> _radiusData;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<ElsDataInfo> _mobilityData;
                
                /// <summary>
                /// The flag is only stored, compared and hashed here. Nothing in this code acts on
                /// it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool _elsDetectorIsSaturated;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public ElsConstants constants { get { return _constants; } }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public ElsParameters parameters { get { return _parameters; } }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public FSharpOption<ElsEFieldMode> eFieldMode { get { return _eFieldMode; } }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public double conductivity { get { return _conductivity; } }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public double electrodeDistance { get { return _electrodeDistance; } }

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public double electrodeArea { get { return _electrodeArea; } }

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public double phaseFactor { get { return _phaseFactor; } }

                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public FSharpOption<ElsDataInfo> radiusData { get { return _radiusData; } }

                [CompilationMapping(SourceConstructFlags.Field, 8)]
                public FSharpOption<ElsDataInfo> mobilityData { get { return _mobilityData; } }

                [CompilationMapping(SourceConstructFlags.Field, 9)]
                public bool elsDetectorIsSaturated { get { return _elsDetectorIsSaturated; } }
                
                /// <summary>
                /// Copies every argument into its field with no validation. Option arguments may be
                /// null, which stands for None.
                /// </summary>
                public ElsInfo(ElsConstants constants, ElsParameters parameters, FSharpOption<ElsEFieldMode> eFieldMode, double conductivity, double electrodeDistance, double electrodeArea, double phaseFactor, FSharpOption<ElsDataInfo> radiusData, FSharpOption<ElsDataInfo> mobilityData, bool elsDetectorIsSaturated)
                {
                    _constants = constants;
                    _parameters = parameters;
                    _eFieldMode = eFieldMode;
                    _conductivity = conductivity;
                    _electrodeDistance = electrodeDistance;
                    _electrodeArea = electrodeArea;
                    _phaseFactor = phaseFactor;
                    _radiusData = radiusData;
                    _mobilityData = mobilityData;
                    _elsDetectorIsSaturated = elsDetectorIsSaturated;
                }
                
                public override string ToString()
                {
                    // Uses F# %+A structured formatting, which prints the record field by field
                    // with the field names.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsInfo, string>>(new PrintfFormat<FSharpFunc<ElsInfo, string>, Unit, string, string, ElsInfo>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Ordering starts with constants under the generic comparer. A negative result
                /// returns at once; otherwise the result so far is passed to ji along with both
                /// records.
                /// </summary>
                public int CompareTo(ElsInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            int result = _constants.CompareTo(obj._constants, comparer);
                            if (result < 0) return result;
                            return ji(this, obj, result, null);
                        }
                        // A non-null record sorts after a null one, so the result is 1.
                        return 1;
                    }
                    return obj is not null ? -1 : 0;
                }

                public int CompareTo(object obj)
                {
                    // The cast throws InvalidCastException for any other type. Null casts to a
                    // null ElsInfo and yields 1.
                    return CompareTo((ElsInfo)obj);
                }

                /// <summary>
                /// Same steps as the typed CompareTo, but the caller's comparer is used for
                /// constants and passed on to jl. The cast runs before the null test, so a wrong
                /// type throws first.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    ElsInfo ei = (ElsInfo)obj;
                    if (this != null)
                    {
                        if ((ElsInfo)obj != null)
                        {
                            int result = _constants.CompareTo(ei._constants, comp);
                            if (result < 0) return result;
                            return jl(comp, this, ei, result, null);
                        }
                        return 1;
                    }
                    return (ElsInfo)obj is not null ? -1 : 0;
                }

                /// <summary>
                /// Hashing goes through Measurement.GetHashCode with the supplied comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    return this != null ? Measurement.GetHashCode(comp, this, null) : 0;
                }

                public sealed override int GetHashCode()
                {
                    // The no-argument hash uses F# GenericEqualityComparer, the same comparer F#
                    // uses for structural equality.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// The comparer overload checks constants with comp and leaves the remaining fields
                /// to jp. An obj that is not an ElsInfo gives false.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        ElsInfo info = obj as ElsInfo;
                        return info is not null && _constants.Equals(info._constants, comp) && jp(this, info, comp, null);
                    }
                    return obj is null;
                }

                public bool Equals(ElsInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            // The && chain stops at the first mismatch. Conductivity uses the NaN
                            // rule, so NaN vs NaN counts as equal while NaN vs 1.0 does not. The
                            // fields after conductivity are checked in jq.
                            return _constants.Equals(obj._constants) && _parameters.Equals(obj._parameters) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_eFieldMode, obj._eFieldMode) && (_conductivity == obj._conductivity || (_conductivity != _conductivity && obj._conductivity != obj._conductivity)) && jq(this, obj, null);
                        }
                        return false;
                    }
                    return obj is null;
                }

                public sealed override bool Equals(object obj)
                {
                    // A null or non-ElsInfo argument returns false without reaching the typed
                    // Equals.
                    ElsInfo info = obj as ElsInfo;
                    return info is not null && Equals(info);
                }
            }
            
            [CompilationMapping(SourceConstructFlags.RecordType)]
            [StructuredFormatDisplay("{Stringify}")]
            [Serializable]
            public sealed partial class MeasurementInfo : IEquatable<MeasurementInfo>, IStructuralEquatable, IComparable<MeasurementInfo>, IComparable, IStructuralComparable, IFormattable
            {
                /// <summary>
                /// The first key in CompareTo, so records with a lower index always sort first,
                /// whatever their other fields hold.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _measIndex;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _wavelength;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SampleContainer _cuvette;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Solvent _solvent;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DlsInfo _dls;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SlsParameters _sls;
                
                /// <summary>
                /// None when the measurement carries no ElsInfo. It is compared as an option in
                /// CompareTo, which puts it second to last in the ordering.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<ElsInfo> _els;
                
                /// <summary>
                /// Optional pressurization data, used as the last tie-breaker in CompareTo.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpOption<PressurizationData> _pressurization;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public int measIndex { get { return _measIndex; } }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public double wavelength { get { return _wavelength; } }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public SampleContainer cuvette { get { return _cuvette; } }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public Solvent solvent { get { return _solvent; } }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public DlsInfo dls { get { return _dls; } }

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public SlsParameters sls { get { return _sls; } }

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public FSharpOption<ElsInfo> els { get { return _els; } }

                [CompilationMapping(SourceConstructFlags.Field, 7)]
                public FSharpOption<PressurizationData> pressurization { get { return _pressurization; } }
                
                /// <summary>
                /// Copies the eight arguments into fields unchanged, and null options mean None.
                /// </summary>
                public MeasurementInfo(int measIndex, double wavelength, SampleContainer cuvette, Solvent solvent, DlsInfo dls, SlsParameters sls, FSharpOption<ElsInfo> els, FSharpOption<PressurizationData> pressurization)
                {
                    _measIndex = measIndex;
                    _wavelength = wavelength;
                    _cuvette = cuvette;
                    _solvent = solvent;
                    _dls = dls;
                    _sls = sls;
                    _els = els;
                    _pressurization = pressurization;
                }
                
                /// <summary>
                /// Compares lexicographically in this order: measIndex, wavelength, cuvette,
                /// solvent, dls, sls, els, pressurization. The first nonzero result is returned.
                /// Example: index 1 vs 2 gives -1. With equal indexes, wavelength 500 vs 400 gives
                /// 1, and the later fields are never read.
                /// </summary>
                public int CompareTo(MeasurementInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            int thisIndex = measIndex;
                            int otherIndex = obj.measIndex;
                            // A three-way comparison that only yields -1, 0 or 1. Subtracting the
                            // indexes could overflow for values near int limits.
                            int result = (thisIndex < otherIndex) ? -1 : ((thisIndex > otherIndex) ? 1 : 0);
                            // Only a zero result goes on to the next field, and the same two-test
                            // pattern repeats below.
                            if (result < 0) return result;
                            if (result > 0) return result;
                            // The comparer is assigned again before each step, always to the same
                            // generic comparer.
                            comparer = LanguagePrimitives.GenericComparer;
                            double thisWavelength = wavelength;
                            double otherWavelength = obj.wavelength;
                            // If none of <, > or == holds, at least one wavelength is NaN. In that
                            // case the generic comparer decides instead of the operators.
                            int wavelengthResult = ((thisWavelength < otherWavelength) ? -1 : ((thisWavelength > otherWavelength) ? 1 : ((thisWavelength == otherWavelength) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, thisWavelength, otherWavelength))));
                            result = wavelengthResult;
                            if (result < 0) return result;
                            if (result > 0) return result;
                            comparer = LanguagePrimitives.GenericComparer;
                            // Cuvettes are ordered by SampleContainer's own structural comparison
                            // under the generic comparer.
                            int cuvetteResult = cuvette.CompareTo(obj.cuvette, comparer);
                            if (cuvetteResult < 0) return cuvetteResult;
                            if (cuvetteResult > 0) return cuvetteResult;
                            comparer = LanguagePrimitives.GenericComparer;
                            // Solvent ordering comes from Solvent's structural CompareTo and is
                            // reached only when index, wavelength and cuvette tie.
                            int solventResult = solvent.CompareTo(obj.solvent, comparer);
                            if (solventResult < 0) return solventResult;
                            if (solventResult > 0) return solventResult;
                            comparer = LanguagePrimitives.GenericComparer;
                            // DLS and SLS data are compared the same way, each through its own
                            // structural CompareTo.
                            int dlsResult = dls.CompareTo(obj.dls, comparer);
                            if (dlsResult < 0) return dlsResult;
                            if (dlsResult > 0) return dlsResult;
                            comparer = LanguagePrimitives.GenericComparer;
                            int slsResult = sls.CompareTo(obj.sls, comparer);
                            if (slsResult < 0) return slsResult;
                            if (slsResult > 0) return slsResult;
                            // The optional ELS record is compared with F# generic comparison,
                            // which orders None before Some and otherwise compares the contained
                            // ElsInfo values.
                            int elsResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, els, obj.els);
                            if (elsResult < 0) return elsResult;
                            if (elsResult > 0) return elsResult;
                            // The last field's result is returned directly, so 0 means all eight
                            // fields compared equal.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, pressurization, obj.pressurization);
                        }
                        // A non-null record sorts after null.
                        return 1;
                    }
                    return obj is not null ? -1 : 0;
                }
                
                public int CompareTo(object obj)
                {
                    // The cast throws InvalidCastException for other types. Null gives a null
                    // MeasurementInfo and therefore 1.
                    return CompareTo((MeasurementInfo)obj);
                }
            }
        }
    }
}
