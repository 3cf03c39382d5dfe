/*
 * Converts instrument readings between protocol-buffer messages and in-memory domain types. P2D
 * turns a protobuf ELS reading into the domain ElsReading by attaching measurement units to every
 * scalar and sample. D2P builds protobuf DLS acquisitions and E-field modes by stripping those
 * units again. P2D also defines two immutable value types used when rehydrating ELS data: a record
 * pairing a list of ELS readings with their frequencies, and a two-case union holding either a
 * current or a voltage amplitude. Both types supply structural equality, hashing and ordering, and
 * the union's ordering goes through P2D.CompareModes and CompareModesWithComparer.
 */
namespace TORRETO.Dynamo.Management.Storage.Protobuffers {

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class Reading {

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class P2D {

/// <summary>
/// Orders two E-field modes by case tag first and by amplitude second. For example,
/// ConstantCurrent(5.0) against ConstantVoltage(1.0) returns 0 - 1 = -1, so a current mode sorts
/// before a voltage mode whatever the amplitudes. A null right-hand side returns 1, which places
/// null before any mode.
/// </summary>
internal static int CompareModes(RehydrationElsEFieldMode @this, RehydrationElsEFieldMode obj) {
    if (obj == null) { return 1; }
    var matchKeyThis = @this.Tag;
    var matchKeyThat = obj.Tag;
    // Tag is only ever 0 or 1, so this difference is -1, 0 or 1 and cannot overflow.
    if (matchKeyThis != matchKeyThat) { return matchKeyThis - matchKeyThat; }
    double x, y;
    // Reaching here means both tags are equal, so obj is the same case as this and the casts below
    // cannot fail.
    if (@this is RehydrationElsEFieldMode.ConstantCurrent thisCurrent) {
        x = thisCurrent._currentAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantCurrent)obj)._currentAmplitude;
    } else {
        x = ((RehydrationElsEFieldMode.ConstantVoltage)@this)._voltageAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantVoltage)obj)._voltageAmplitude;
    }
    // For any two ordinary numbers, one of these three checks returns. Only a NaN on either side
    // fails all three and falls through to the generic comparison.
    if (x < y) { return -1; }
    if (x > y) { return 1; }
    if (x == y) { return 0; }
    // Reached only for NaN operands, so their position in the order is decided by F#'s generic
    // comparer rather than by the checks above.
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, x, y);
}

/// <summary>
/// Same steps as CompareModes, except that the NaN fallback uses the comparer passed in by
/// IStructuralComparable.CompareTo. Keep the two bodies in step, or sorting with and without a
/// custom comparer will disagree.
/// </summary>
internal static int CompareModesWithComparer(global::System.Collections.IComparer comp, RehydrationElsEFieldMode @this, RehydrationElsEFieldMode obj) {
    if (obj == null) { return 1; }
    var matchKeyThis = @this.Tag;
    var matchKeyThat = obj.Tag;
    if (matchKeyThis != matchKeyThat) { return matchKeyThis - matchKeyThat; }
    double x, y;
    if (@this is RehydrationElsEFieldMode.ConstantCurrent thisCurrent) {
        x = thisCurrent._currentAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantCurrent)obj)._currentAmplitude;
    } else {
        x = ((RehydrationElsEFieldMode.ConstantVoltage)@this)._voltageAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantVoltage)obj)._voltageAmplitude;
    }
    if (x < y) { return -1; }
    if (x > y) { return 1; }
    if (x == y) { return 0; }
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
}

/// <summary>
/// Copies one protobuf ELS reading into the domain record. Each scalar and each current or voltage
/// sample passes through addUnits. The integer counters are cast to int, and the positive and
/// negative data are copied as plain doubles.
/// </summary>
public static TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading extractElsReading(TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading reading) {
    var timeAxis = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.Time);
    var temperature = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.Temperature);
    var lightIntensity = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.Intensity);
    var eCurrent = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.Current);
    var voltage = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.Voltage);
    // ToArray copies the repeated field into a new array, so the domain object does not share
    // storage with the message. An empty field gives an empty array.
    var posData = global::Microsoft.FSharp.Collections.SeqModule.ToArray<double>((global::System.Collections.Generic.IEnumerable<double>)reading.PosData);
    var negData = global::Microsoft.FSharp.Collections.SeqModule.ToArray<double>((global::System.Collections.Generic.IEnumerable<double>)reading.NegData);
    // The cast to int is unchecked by default, so a value outside int range is not rejected here.
    // The same holds for the two counters below.
    var intervalsLeft = (int)reading.NumOfIntervalsLeft;
    var rawCurrentData = global::Microsoft.FSharp.Collections.SeqModule.ToArray<double>((global::System.Collections.Generic.IEnumerable<double>)reading.CurrentData);
    // The result array has the same length as the raw samples, and each element gets its units one
    // at a time. No samples give a zero-length array.
    var eCurrentData = new double[rawCurrentData.Length];
    for (var i = 0; i < eCurrentData.Length; ++i) { eCurrentData[i] = TORRETO.FsUtilities.MeasurementUnits.addUnits(rawCurrentData[i]); }
    var rawVoltageData = global::Microsoft.FSharp.Collections.SeqModule.ToArray<double>((global::System.Collections.Generic.IEnumerable<double>)reading.VoltageData);
    var voltageData = new double[rawVoltageData.Length];
    for (var i = 0; i < voltageData.Length; ++i) { voltageData[i] = TORRETO.FsUtilities.MeasurementUnits.addUnits(rawVoltageData[i]); }
    var eFieldCycles = (int)reading.NumEFieldOscillations;
    var intervalNum = (int)reading.IntervalNum;
    var palsAmplitude = TORRETO.FsUtilities.MeasurementUnits.addUnits(reading.PalsAmplitude);
    // The constructor takes its arguments by position, and its order differs from the reading
    // order above: the current and voltage arrays come before the positive and negative data, and
    // the interval number comes last. Several arguments share the type double[], so swapping two
    // of them would still compile and silently mix up fields.
    return new TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading(timeAxis, temperature, lightIntensity, eCurrent, voltage, eCurrentData, voltageData, posData, negData, intervalsLeft, eFieldCycles, palsAmplitude, intervalNum);
}

/// <summary>
/// Immutable pair of a list of ELS readings and their frequencies, with structural equality,
/// hashing and ordering over both fields.
/// </summary>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class RehydrationElsReadingsData : global::System.IEquatable<RehydrationElsReadingsData>, global::System.Collections.IStructuralEquatable, global::System.IComparable<RehydrationElsReadingsData>, global::System.IComparable, global::System.Collections.IStructuralComparable {
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
internal global::Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> _readings;
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
internal TORRETO.DynamoCore.Common.Measurements.ElsFrequencies _frequencies;
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
public global::Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings { get { return this._readings; } }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
public TORRETO.DynamoCore.Common.Measurements.ElsFrequencies frequencies { get { return this._frequencies; } }
public RehydrationElsReadingsData(global::Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings, TORRETO.DynamoCore.Common.Measurements.ElsFrequencies frequencies) { this._readings = readings; this._frequencies = frequencies; }
public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsReadingsData, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsReadingsData, string>, global::Microsoft.FSharp.Core.Unit, string, string, RehydrationElsReadingsData>("%+A")).Invoke(this); }
/// <summary>
/// Lexicographic order. Readings are compared first, element by element as an F# list, and
/// frequencies only break ties. A null argument returns 1, so this instance sorts after null.
/// </summary>
public int CompareTo(RehydrationElsReadingsData obj) {
    if (((object)obj) == null) { return 1; }
    int c = this._readings.CompareTo((object)obj._readings, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
    if (c < 0) { return c; }
    if (c > 0) { return c; }
    return this._frequencies.CompareTo((object)obj._frequencies, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
}
/// <summary>
/// A non-null argument of any other type throws InvalidCastException at the cast. A null argument
/// passes the cast and yields 1.
/// </summary>
public int CompareTo(object obj) { return this.CompareTo((RehydrationElsReadingsData)obj); }
/// <summary>
/// The caller's comparer is passed to both field comparisons, so custom ordering reaches into the
/// readings and the frequencies.
/// </summary>
public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    var objTemp = (RehydrationElsReadingsData)obj;
    if (((object)objTemp) == null) { return 1; }
    int c = this._readings.CompareTo((object)objTemp._readings, comp);
    if (c < 0) { return c; }
    if (c > 0) { return c; }
    return this._frequencies.CompareTo((object)objTemp._frequencies, comp);
}
/// <summary>
/// Mixes the field hashes in a fixed order, frequencies first. Starting from 0, both shifts add 0,
/// so after the first step the hash is -1640531527 plus the frequencies' hash. The second step adds
/// the readings' hash plus (hash &lt;&lt; 6) + (hash &gt;&gt; 2) of that intermediate value.
/// Integer overflow wraps instead of throwing.
/// </summary>
public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    int hash = 0;
    hash = -1640531527 + (this._frequencies.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (this._readings.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    return hash;
}
/// <summary>
/// Uses F#'s generic equality comparer, which keeps the default hash consistent with the default
/// Equals.
/// </summary>
public sealed override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
/// <summary>
/// Null or an object of another type returns false instead of throwing. Both fields are compared
/// with the same comparer that GetHashCode(comp) uses.
/// </summary>
public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    var objTemp = obj as RehydrationElsReadingsData;
    if (((object)objTemp) == null) { return false; }
    return this._readings.Equals((object)objTemp._readings, comp) && this._frequencies.Equals((object)objTemp._frequencies, comp);
}
public bool Equals(RehydrationElsReadingsData obj) {
    if (((object)obj) == null) { return false; }
    // The readings use F#'s equivalence-relation equality, under which NaN equals NaN inside the
    // list.
    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>>(this._readings, obj._readings) && this._frequencies.Equals(obj._frequencies);
}
public sealed override bool Equals(object obj) { var objTemp = (obj as RehydrationElsReadingsData); return (((object)objTemp) != null) ? this.Equals(objTemp) : false; }
}

/// <summary>
/// Two-case union for the E-field mode during rehydration: ConstantCurrent holds a current
/// amplitude, ConstantVoltage a voltage amplitude. Tag 0 is the current case and tag 1 the voltage
/// case.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class RehydrationElsEFieldMode : global::System.IEquatable<RehydrationElsEFieldMode>, global::System.Collections.IStructuralEquatable, global::System.IComparable<RehydrationElsEFieldMode>, global::System.IComparable, global::System.Collections.IStructuralComparable {
[global::System.Diagnostics.DebuggerNonUserCode]
internal RehydrationElsEFieldMode() { }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
public static RehydrationElsEFieldMode NewConstantCurrent(double _currentAmplitude) { return new RehydrationElsEFieldMode.ConstantCurrent(_currentAmplitude); }
[global::System.Diagnostics.DebuggerNonUserCode]
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public bool IsConstantCurrent { [global::System.Diagnostics.DebuggerNonUserCode] get { return (this) is RehydrationElsEFieldMode.ConstantCurrent; } }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
public static RehydrationElsEFieldMode NewConstantVoltage(double _voltageAmplitude) { return new RehydrationElsEFieldMode.ConstantVoltage(_voltageAmplitude); }
[global::System.Diagnostics.DebuggerNonUserCode]
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public bool IsConstantVoltage { [global::System.Diagnostics.DebuggerNonUserCode] get { return (this) is RehydrationElsEFieldMode.ConstantVoltage; } }
[global::System.Diagnostics.DebuggerNonUserCode]
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
public int Tag { [global::System.Diagnostics.DebuggerNonUserCode] get { return (((this) is RehydrationElsEFieldMode.ConstantVoltage) ? (1) : (0)); } }
[global::System.Runtime.CompilerServices.SpecialName]
[global::System.Diagnostics.DebuggerNonUserCode]
internal object __DebugDisplay() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsEFieldMode, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsEFieldMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this); }
public override string ToString() { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsEFieldMode, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsEFieldMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, RehydrationElsEFieldMode>("%+A")).Invoke(this); }
public int CompareTo(RehydrationElsEFieldMode obj) { return Reading.P2D.CompareModes(this, obj); }
public int CompareTo(object obj) { return this.CompareTo((RehydrationElsEFieldMode)obj); }
/// <summary>
/// A non-null argument that is not a mode throws at the cast. Null goes through and the comparison
/// returns 1.
/// </summary>
public int CompareTo(object obj, global::System.Collections.IComparer comp) { var objTemp = ((RehydrationElsEFieldMode)obj); return Reading.P2D.CompareModesWithComparer(comp, this, objTemp); }
/// <summary>
/// The tag seeds the hash, so equal amplitudes in different cases still hash differently. For
/// ConstantCurrent the seed 0 adds nothing, giving -1640531527 plus the amplitude's hash. For
/// ConstantVoltage the seed 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 on top of that.
/// </summary>
public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    int hash;
    if ((this) is RehydrationElsEFieldMode.ConstantCurrent current) {
        hash = 0;
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, current._currentAmplitude) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    var voltage = (RehydrationElsEFieldMode.ConstantVoltage)this;
    hash = 1;
    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, voltage._voltageAmplitude) + ((hash << 6) + (hash >> 2)));
    return hash;
}
public sealed override int GetHashCode() { return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
/// <summary>
/// Compares with ==, so two NaN amplitudes count as unequal here, while
/// Equals(RehydrationElsEFieldMode) counts them as equal. A different tag returns false before any
/// cast.
/// </summary>
public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    var objTemp = obj as RehydrationElsEFieldMode;
    if (((object)objTemp) == null) { return false; }
    if (this.Tag != objTemp.Tag) { return false; }
    if ((this) is RehydrationElsEFieldMode.ConstantCurrent current) {
        return current._currentAmplitude == ((RehydrationElsEFieldMode.ConstantCurrent)objTemp)._currentAmplitude;
    }
    return ((RehydrationElsEFieldMode.ConstantVoltage)this)._voltageAmplitude == ((RehydrationElsEFieldMode.ConstantVoltage)objTemp)._voltageAmplitude;
}
/// <summary>
/// Equality on case and amplitude. Unlike the comparer overload, a NaN amplitude on both sides
/// counts as equal.
/// </summary>
public bool Equals(RehydrationElsEFieldMode obj) {
    if (((object)obj) == null) { return false; }
    if (this.Tag != obj.Tag) { return false; }
    double x, y;
    if ((this) is RehydrationElsEFieldMode.ConstantCurrent current) {
        x = current._currentAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantCurrent)obj)._currentAmplitude;
    } else {
        x = ((RehydrationElsEFieldMode.ConstantVoltage)this)._voltageAmplitude;
        y = ((RehydrationElsEFieldMode.ConstantVoltage)obj)._voltageAmplitude;
    }
    if (x == y) { return true; }
    // Reached only when x != y, so the result is true only if both amplitudes are NaN.
    return double.IsNaN(x) && double.IsNaN(y);
}
public sealed override bool Equals(object obj) { var objTemp = (obj as RehydrationElsEFieldMode); return (((object)objTemp) != null) ? this.Equals(objTemp) : false; }

/// <summary>
/// Current-amplitude case. The amplitude is fixed at construction and read through
/// currentAmplitude.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.CompilerServices.SpecialName]
[global::System.Diagnostics.DebuggerTypeProxy(typeof(ConstantCurrentDebugView))]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class ConstantCurrent : RehydrationElsEFieldMode {
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
internal readonly double _currentAmplitude;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ConstantCurrent(double _currentAmplitude) : base() { this._currentAmplitude = _currentAmplitude; }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
[global::System.Diagnostics.DebuggerNonUserCode]
public double currentAmplitude { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._currentAmplitude; } }}

/// <summary>
/// Voltage-amplitude case. The amplitude is fixed at construction and read through
/// voltageAmplitude.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.CompilerServices.SpecialName]
[global::System.Diagnostics.DebuggerTypeProxy(typeof(ConstantVoltageDebugView))]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class ConstantVoltage : RehydrationElsEFieldMode {
[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
internal readonly double _voltageAmplitude;
[global::System.Diagnostics.DebuggerNonUserCode]
internal ConstantVoltage(double _voltageAmplitude) : base() { this._voltageAmplitude = _voltageAmplitude; }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
[global::System.Diagnostics.DebuggerNonUserCode]
public double voltageAmplitude { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._voltageAmplitude; } }}

/// <summary>
/// Debugger proxy that shows only the case's amplitude and hides the backing field.
/// </summary>
[global::System.Runtime.CompilerServices.SpecialName]
internal class ConstantCurrentDebugView { [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal ConstantCurrent _obj;
[global::System.Diagnostics.DebuggerNonUserCode]
public ConstantCurrentDebugView(ConstantCurrent obj) { this._obj = obj; }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
[global::System.Diagnostics.DebuggerNonUserCode]
public double currentAmplitude { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._obj._currentAmplitude; } }}

[global::System.Runtime.CompilerServices.SpecialName]
internal class ConstantVoltageDebugView { [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal ConstantVoltage _obj;
[global::System.Diagnostics.DebuggerNonUserCode]
public ConstantVoltageDebugView(ConstantVoltage obj) { this._obj = obj; }
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
[global::System.Diagnostics.DebuggerNonUserCode]
public double voltageAmplitude { [global::System.Diagnostics.DebuggerNonUserCode] get { return this._obj._voltageAmplitude; } }}
}
}

[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class D2P {
/// <summary>
/// Can be called as a curried function that takes the firmware versions first and the acquisition
/// second. It builds a protobuf DLS acquisition with its scalar fields, ACF values and DLS
/// readings.
/// </summary>
[global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
public static TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition makeAcquisition(TORRETO.DynamoCore.Instrument.InstrumentConstants.FirmwareVersions @firmwareVersions, TORRETO.DynamoCore.Common.Measurements.DlsAcquisition acq) {
    TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition protoObj;
    var obj = new TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition();
    // DateTime.ToString with a custom pattern still uses the culture's calendar, so the invariant culture is given.
    obj.Timestamp = acq.timestamp.ToString("yyyyMMddTHHmmss", global::System.Globalization.CultureInfo.InvariantCulture);
    // The firmware versions are used only to build the nested instrument state.
    obj.InstrumentState = Instrument.D2P.makeInstState(acq.instState, @firmwareVersions, 0);
    obj.AutoAttenFailed = acq.autoAttenFailed;
    protoObj = obj;
    // Protobuf repeated fields have no setter, so the ACF values are appended in order after the
    // message exists.
    protoObj.Acf.Add((global::System.Collections.Generic.IEnumerable<double>)acq.acf);
    // Map runs makeReading on each DLS reading through the shared MakeReadingFunc and keeps list
    // order. An empty list adds nothing.
    protoObj.DlsReadings.Add((global::System.Collections.Generic.IEnumerable<TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading>)global::Microsoft.FSharp.Collections.ListModule.Map<TORRETO.DynamoCore.Common.Measurements.DlsReading, TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading>(MakeReadingFunc.Instance, acq.dlsReadings));
    return protoObj;
}
/// <summary>
/// Sets exactly one of the message's two amplitude fields, chosen by the mode's case, after
/// stripping units from the amplitude.
/// </summary>
public static TORRETO.Dynamo.ProtocolBuffers.Readings.ElsEFieldMode makeEFieldMode(TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode eFieldMode) {
    var protoObj = new TORRETO.Dynamo.ProtocolBuffers.Readings.ElsEFieldMode();
    if (eFieldMode is TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantVoltage voltageMode) {
        protoObj.ConstantVoltage = TORRETO.FsUtilities.MeasurementUnits.stripUnits(voltageMode.voltageAmplitude);
    } else {
        // Every input that is not ConstantVoltage is cast to ConstantCurrent. A null mode fails
        // the type test and then throws NullReferenceException when currentAmplitude is read.
        protoObj.ConstantCurrent = TORRETO.FsUtilities.MeasurementUnits.stripUnits(((TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantCurrent)eFieldMode).currentAmplitude);
    }
    return protoObj;
}
[global::System.Serializable]
internal sealed class StripUnitsFunc : global::Microsoft.FSharp.Core.FSharpFunc<double, double> {
[global::System.Diagnostics.DebuggerNonUserCode]
internal StripUnitsFunc() { }
public override double Invoke(double value) { return TORRETO.FsUtilities.MeasurementUnits.stripUnits(value); }
/// <summary>
/// The function holds no state, so one shared instance serves every caller.
/// </summary>
internal static readonly StripUnitsFunc Instance = new StripUnitsFunc(); }
[global::System.Serializable]
internal sealed class MakeReadingFunc : global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Common.Measurements.DlsReading, TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> {
[global::System.Diagnostics.DebuggerNonUserCode]
internal MakeReadingFunc() { }
public override TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading Invoke(TORRETO.DynamoCore.Common.Measurements.DlsReading reading) { return Reading.D2P.makeReading(reading); }
internal static readonly MakeReadingFunc Instance = new MakeReadingFunc(); }
[global::System.Serializable]
internal sealed class MakeElsReadingFunc : global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading, TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> {
[global::System.Diagnostics.DebuggerNonUserCode]
internal MakeElsReadingFunc() { }
public override TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading Invoke(TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading elsReading) { return Reading.D2P.makeElsReading(elsReading); }
internal static readonly MakeElsReadingFunc Instance = new MakeElsReadingFunc(); }
}
}
}
