/*
 * Defines three closed sets of states: pressure stage, IP address validation answer and motor door
 * position. Each state is a class in which every case is an integer tag held by one shared
 * readonly instance, created when the type initializes and returned by a static property. The Is
 * properties and the Tag property only read that tag. In the pressure and IP classes, ordering,
 * equality and hashing all reduce to comparing tags, so cases sort in declaration order and two
 * instances with the same tag are equal. Text output goes through the F# printf "%A" structured
 * formatter, with a separate format string for the debugger view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
  /// <summary>
  /// Pressure state.
  /// </summary>
  public sealed partial class PressureState : IEquatable<PressureState>, 
                                       IComparable<PressureState>, 
                                       IStructuralEquatable,
                                       IComparable,
                                       IStructuralComparable
  {
    /// <summary>
    /// The single shared instance for tag 0. The Load property hands it out, so callers normally
    /// never construct their own.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PressureState _unique_Load = new PressureState(0);

    /// <summary>
    /// Starting pressure state.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PressureState Load {
      // Tag 0 is the lowest value, so Load sorts before every other PressureState in CompareTo.
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get { return _unique_Load; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Load value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLoad {
      // Tests the tag, not the reference, so any instance carrying tag 0 reports true.
      [DebuggerNonUserCode]
      get { return _tag == 0; }
    }


    /// <summary>
    /// The shared instance for tag 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PressureState _unique_Flush = new PressureState(1);

    /// <summary>
    /// Flush state.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PressureState Flush {
      // Tag 1 places Flush after Load and before LeakCheck when sorted.
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return _unique_Flush; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Flush value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFlush {
      [DebuggerNonUserCode]
      get { return _tag == 1; }
    }


    /// <summary>
    /// The shared instance for tag 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PressureState _unique_LeakCheck = new PressureState(2);

    /// <summary>
    /// Leak check state.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PressureState LeakCheck {
      // With tag 2, LeakCheck sorts third.
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get { return _unique_LeakCheck; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a LeakCheck value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLeakCheck {
      [DebuggerNonUserCode]
      get { return _tag == 2; }
    }


    /// <summary>
    /// The shared instance for tag 3, the highest PressureState tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly PressureState _unique_Pressurize = new PressureState(3);

    /// <summary>
    /// Pressurize state.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static PressureState Pressurize {
      // Tag 3 makes Pressurize sort after all other PressureState cases.
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get { return _unique_Pressurize; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Pressurize value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsPressurize {
      // True only for tag 3. An instance built with a tag such as 7 makes all four Is properties
      // false.
      [DebuggerNonUserCode]
      get { return _tag == 3; }
    }

    /// <summary>
    /// Internal, so only this assembly can create instances. The tag is stored as given with no
    /// range check, and the four static instances use tags 0 to 3.
    /// </summary>
    [DebuggerNonUserCode]
    internal PressureState(int _tag) {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
      // Returns the same number that the Is properties and comparisons use; for example,
      // LeakCheck.Tag is 2.
      [DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Builds a formatter from the "%+0.8A" format string and applies it to this instance. The
    /// string is returned as an object for debugger display.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<PressureState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// The general printer for Pressure State. To display user-friendly.
    /// </summary>
    public override string ToString() {
      // Uses the F# "%+A" structured printer, so this text matches what F# printf code shows for
      // the same value.
      return PrintFormatToString(new PrintfFormat<FSharpFunc<PressureState, string>, Unit, string, string, PressureState>("%+A")).Invoke(this);
    }

#nullable enable
    /// <summary>
    /// Orders by tag alone. Load.CompareTo(Flush) compares 0 with 1 and returns -1,
    /// Pressurize.CompareTo(LeakCheck) compares 3 with 2 and returns 1, and a null argument gives
    /// 1.
    /// </summary>
    public int CompareTo(PressureState? obj) {
      return this == null ? (obj == null) ? 0 : -1
           : (obj == null) ? 1
           : _tag < obj._tag ? -1
           : _tag > obj._tag ? 1
           : 0;
    }
#nullable restore

    /// <summary>
    /// Compare data results.
    /// </summary>

    [DebuggerNonUserCode]
    public int CompareTo(object obj) {
      // The cast lets null through, which then gives 1. An argument of any other type makes the
      // cast throw InvalidCastException.
      return CompareTo((PressureState)obj);
    }

#nullable enable
    /// <summary>
    /// The comparer argument is never used. A null obj returns 1, and an object of another type
    /// also returns 1 instead of throwing as CompareTo(object) does.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(object? obj, IComparer comp) {
      PressureState tmp;
      // tmp keeps the cast result so the second tag comparison does not cast again. Flush against
      // Pressurize compares 1 with 3 and returns -1.
      return obj == null ? 1 : this == null ? (obj is PressureState && null == (object)(tmp = (PressureState)obj) ? 0 : -1)
            : !(obj is PressureState) ? 1
          : _tag < (tmp = (PressureState)obj)._tag ? -1
          : _tag > tmp._tag ? 1
          : 0;
    }
#nullable restore

    /// <summary>
    /// The hash is the tag itself, so the four cases hash to 0 through 3 and equal instances always
    /// hash alike. The comparer is ignored.
    /// </summary>
    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      return this == null ? 0 : _tag;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      // Routes through the structural overload so both hashing paths give the same value.
      return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

#nullable enable
    /// <summary>
    /// Compares tags, not references, so a separately constructed instance with tag 2 equals
    /// LeakCheck. A non-PressureState argument gives false, and the comparer is ignored.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(object? obj, IEqualityComparer comp) {
      return this == null ? ((obj == null) ? true : false) : (!(obj is PressureState)) ? false : _tag == ((PressureState)obj)._tag;
    }

    /// <summary>
    /// A null argument gives false; otherwise the result is tag equality.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(PressureState? obj) {
      return this == null ? obj == null : obj != null && _tag == obj._tag;
    }

    /// <summary>
    /// The "as" cast turns any other type into null, which the typed Equals then reports as false.
    /// </summary>
    [DebuggerNonUserCode]
    public override bool Equals(object? obj) {
      return this == null ? obj == null : Equals(obj as PressureState);
    }
#nullable restore
  }

  /// <summary>
  /// Response to an IP address validation.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class IPAddressValidationResponseMsg : IEquatable<IPAddressValidationResponseMsg>,
                                                        IComparable<IPAddressValidationResponseMsg>,
                                                        IStructuralEquatable,
                                                        IComparable,
                                                        IStructuralComparable
  {
    /// <summary>
    /// The case number, 0 to 2 for the shared instances. It is readonly, so an instance never
    /// changes case, and every member below reads it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// The shared instance for tag 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IPAddressValidationResponseMsg _unique_Available = new IPAddressValidationResponseMsg(0);

    /// <summary>
    /// The IP address is available.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static IPAddressValidationResponseMsg Available {
      // Tag 0, so Available sorts before Unavailable and Error.
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get { return _unique_Available; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Available value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsAvailable {
      [DebuggerNonUserCode]
      get { return _tag == 0; }
    }


    /// <summary>
    /// The shared instance for tag 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IPAddressValidationResponseMsg _unique_Unavailable = new IPAddressValidationResponseMsg(1);

    /// <summary>
    /// The IP address is unavailable.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static IPAddressValidationResponseMsg Unavailable {
      // Tag 1 places Unavailable between Available and Error in ordering.
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return _unique_Unavailable; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Unavailable value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsUnavailable {
      [DebuggerNonUserCode]
      get { return _tag == 1; }
    }


    /// <summary>
    /// The shared instance for tag 2, the highest tag in this class.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly IPAddressValidationResponseMsg _unique_Error = new IPAddressValidationResponseMsg(2);

    /// <summary>
    /// Error
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static IPAddressValidationResponseMsg Error {
      // Tag 2, so Error sorts last among the three cases.
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get { return _unique_Error; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a Error value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsError {
      // True only for tag 2. Other tags, including ones outside 0 to 2, give false.
      [DebuggerNonUserCode]
      get { return _tag == 2; }
    }

    /// <summary>
    /// Stores the tag without range checking. Only the three static fields use it here, with tags
    /// 0, 1 and 2.
    /// </summary>
    [DebuggerNonUserCode]
    internal IPAddressValidationResponseMsg(int _tag) {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
      // Exposes the raw case number; for example, Unavailable.Tag is 1.
      [DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this class. The "nq" option there shows the returned
    /// text without quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<IPAddressValidationResponseMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// The general printer for the IP address validation response. To display user-friendly.
    /// </summary>
    public override string ToString() {
      // Formats with the F# "%+A" printer, the same path F# printf uses for this type.
      return PrintFormatToString(new PrintfFormat<FSharpFunc<IPAddressValidationResponseMsg, string>, Unit, string, string, IPAddressValidationResponseMsg>("%+A")).Invoke(this);
    }

#nullable enable
    /// <summary>
    /// Orders by tag: Available.CompareTo(Error) compares 0 with 2 and returns -1. A null argument
    /// gives 1.
    /// </summary>
    public int CompareTo(IPAddressValidationResponseMsg? obj) {
      return this == null ? (obj == null) ? 0 : -1
           : (obj == null) ? 1
           : _tag < obj._tag ? -1
           : _tag > obj._tag ? 1
           : 0;
    }
#nullable restore

    /// <summary>
    /// Compare data results.
    /// </summary>

    [DebuggerNonUserCode]
    public int CompareTo(object obj) {
      // The cast passes null through, which gives 1, and throws InvalidCastException for an
      // argument of another type.
      return CompareTo((IPAddressValidationResponseMsg)obj);
    }

#nullable enable
    /// <summary>
    /// The comparer is unused. Null or a different type returns 1; otherwise the result follows tag
    /// order, so Error against Available compares 2 with 0 and returns 1.
    /// </summary>
    [DebuggerNonUserCode]
    public int CompareTo(object? obj, IComparer comp) {
      IPAddressValidationResponseMsg tmp;
      return obj == null ? 1 : this == null ? (obj is IPAddressValidationResponseMsg && null == (object)(tmp = (IPAddressValidationResponseMsg)obj) ? 0 : -1)
            : !(obj is IPAddressValidationResponseMsg) ? 1
          : _tag < (tmp = (IPAddressValidationResponseMsg)obj)._tag ? -1
          : _tag > tmp._tag ? 1
          : 0;
    }
#nullable restore

    /// <summary>
    /// Hash equals the tag, 0 to 2 for the three cases, so equal values hash alike; the comparer is
    /// ignored.
    /// </summary>
    [DebuggerNonUserCode]
    public int GetHashCode(IEqualityComparer comp) {
      return this == null ? 0 : _tag;
    }

    [DebuggerNonUserCode]
    public override int GetHashCode() {
      // Delegates to the structural overload so both hash paths agree.
      return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

#nullable enable
    /// <summary>
    /// Equal when the other object is this type with the same tag. The comparer argument plays no
    /// part.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(object? obj, IEqualityComparer comp) {
      return this == null ? ((obj == null) ? true : false) : (!(obj is IPAddressValidationResponseMsg)) ? false : _tag == ((IPAddressValidationResponseMsg)obj)._tag;
    }

    /// <summary>
    /// A null argument yields false; otherwise the two tags decide.
    /// </summary>
    [DebuggerNonUserCode]
    public bool Equals(IPAddressValidationResponseMsg? obj) {
      return this == null ? obj == null : obj != null && _tag == obj._tag;
    }

    /// <summary>
    /// Other types become null through "as" and so compare unequal.
    /// </summary>
    [DebuggerNonUserCode]
    public override bool Equals(object? obj) {
      return this == null ? obj == null : Equals(obj as IPAddressValidationResponseMsg);
    }
#nullable restore
  }

  /// <summary>
  /// Union indicating motor door state.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed partial class MotorDoorState : IEquatable<MotorDoorState>,
                                        IComparable<MotorDoorState>,
                                        IStructuralEquatable,
                                        IComparable,
                                        IStructuralComparable
  {
    /// <summary>
    /// The case number, 0 to 5 for the shared instances. It is readonly, and every Is property
    /// tests it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// The shared instance for tag 0, the first of six door states.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorClosed = new MotorDoorState(0);

    /// <summary>
    /// The door is closed.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorClosed {
      // Returns the tag 0 instance each time, so repeated calls give the same reference.
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get { return _unique_DoorClosed; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorClosed value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorClosed {
      [DebuggerNonUserCode]
      get { return _tag == 0; }
    }


    /// <summary>
    /// The shared instance for tag 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorClosing = new MotorDoorState(1);

    /// <summary>
    /// The door is closing.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorClosing {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get { return _unique_DoorClosing; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorClosing value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorClosing {
      [DebuggerNonUserCode]
      get { return _tag == 1; }
    }


    /// <summary>
    /// The shared instance for tag 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorOpen = new MotorDoorState(2);

    /// <summary>
    /// The door is fully opened.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorOpen {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      get { return _unique_DoorOpen; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorOpen value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorOpen {
      [DebuggerNonUserCode]
      get { return _tag == 2; }
    }


    /// <summary>
    /// The shared instance for tag 3.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorOpening = new MotorDoorState(3);

    /// <summary>
    /// The door is opening.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorOpening {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get { return _unique_DoorOpening; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorOpening value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorOpening {
      [DebuggerNonUserCode]
      get { return _tag == 3; }
    }


    /// <summary>
    /// The shared instance for tag 4.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorBetween = new MotorDoorState(4);

    /// <summary>
    /// The door is between open and closed.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorBetween {
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      get { return _unique_DoorBetween; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorBetween value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorBetween {
      [DebuggerNonUserCode]
      get { return _tag == 4; }
    }


    /// <summary>
    /// The shared instance for tag 5, the highest door tag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MotorDoorState _unique_DoorError = new MotorDoorState(5);

    /// <summary>
    /// The door is in an error state.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static MotorDoorState DoorError {
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      get { return _unique_DoorError; }
    }
    /// <summary>
    /// Returns <c>true</c> if this is a DoorError value
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDoorError {
      // True only for tag 5. An instance with a tag above 5 makes every door Is property false.
      [DebuggerNonUserCode]
      get { return _tag == 5; }
    }

    /// <summary>
    /// Stores the tag as given without checking it against the six defined cases.
    /// </summary>
    [DebuggerNonUserCode]
    internal MotorDoorState(int _tag) {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
      // Exposes the raw case number; for example, DoorBetween.Tag is 4.
      [DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Returns the "%+0.8A" rendering of this instance, which the DebuggerDisplay attribute on the
    /// class shows without quotes.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return PrintFormatToString(new PrintfFormat<FSharpFunc<MotorDoorState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
  }
  }
}
