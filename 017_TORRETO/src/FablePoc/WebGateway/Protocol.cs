/*
 * Defines gateway message and state types as F# discriminated unions. Each value carries an
 * integer tag, and formatting, equality, hashing and ordering all work from that tag alone.
 * MotorDoorSetState and the argument-free cases of InstrumentStoreRequestMsg are returned as
 * static shared instances, while cases with a payload are built through New... factory methods.
 * Callers find out which case they hold through the Is... properties, which compare Tag with a
 * fixed case number. Since comparison subtracts tags, values sort in case-number order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace TORRETO.FablePoc.WebGateway{
public static partial class Shared{
public sealed partial class ConnectingState: IEquatable<ConnectingState>, IStructuralEquatable, IComparable<ConnectingState>, System.IComparable, IStructuralComparable {
/// <summary>
/// Builds the debugger display text by running F# %A structured formatting over this value.
/// </summary>
[DebuggerNonUserCode]
[SpecialName]
internal object __DebugDisplay()
{
  return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConnectingState,string>>(new PrintfFormat<FSharpFunc<ConnectingState,string>,Unit,string,string>("%+0.8A")).Invoke(this);
}

/// <summary>
/// Uses the same F# structured printer as the debugger text, so a case without a payload prints as
/// its case name.
/// </summary>
public override string  ToString()
{
  return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ConnectingState,string>>(new PrintfFormat<FSharpFunc<ConnectingState,string>,Unit,string,string,ConnectingState>("%+A")).Invoke(this);
}


/// <summary>
/// Orders by tag only. A null argument sorts before any instance, equal tags give 0, and otherwise
/// the tag difference is returned, so its sign follows case order.
/// </summary>
public int CompareTo(ConnectingState obj) {
  if( this  is null )
  {
    return   obj is null?0: -1;
  }

  else
  {
    if( obj is null )
    {
      return 1;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return   tag1 == tag2? 0: tag1 - tag2;
    }
  }

}
/// <summary>
/// Non-generic overload for System.IComparable. An argument of another type makes the cast throw
/// InvalidCastException, while null passes the cast and yields 1.
/// </summary>
public int CompareTo(object obj) {
  var obj2 = (ConnectingState)obj;
  return  this.CompareTo(obj2);
}

/// <summary>
/// Structural comparison used by F# generic comparison. The comparer argument is never consulted
/// because the tag alone decides the order.
/// </summary>
public int CompareTo(object obj, IComparer comp) {
  var obj3 = (ConnectingState)obj;
  if( this  is null )
  {
    return   obj is null?0: -1;
  }

  else
  {
    // Testing the uncast argument gives the same result as testing obj3, because casting null
    // yields null.
    if( obj is null )
    {
      return 1;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj3._tag;
      return   tag1 == tag2? 0: tag1 - tag2;
    }
  }

}

/// <summary>
/// The hash is the tag itself, so equal cases hash equally; the comparer is ignored.
/// </summary>
public int GetHashCode(IEqualityComparer comp) {
  return  this  is null? 0: this._tag;
}

/// <summary>
/// Routes through the structural overload with F#'s generic equality comparer, so both hash paths
/// give the same number.
/// </summary>
public sealed override int GetHashCode() {
  return  this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Returns false instead of throwing when obj is not a ConnectingState, unlike CompareTo(object,
/// IComparer), which casts.
/// </summary>
public bool Equals(object obj, IEqualityComparer comp) {
  if( this  is null )
  {
    return   obj is null? true: false;
  }

  else
  {
    var obj2 = obj as ConnectingState;
    if( obj2 is null )
    {
      return false;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj2._tag;
      return   tag1 == tag2? true: false;
    }
  }

}

/// <summary>
/// Two instances are equal exactly when their tags match; no other field is read here.
/// </summary>
public bool Equals(ConnectingState obj) {
  if( this  is null )
  {
    return   obj is null? true: false;
  }

  else
  {
    if( obj is null )
    {
      return false;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return   tag1 == tag2? true: false;
    }
  }

}
/// <summary>
/// A null or differently typed argument gives false before the typed overload is reached.
/// </summary>
public sealed override bool Equals(object obj) {
  var obj1 = obj as ConnectingState;
  return   obj1 is null? false: this.Equals(obj1);
}
}
/// <summary>
/// Two-case door command with no payload: OpenMotorDoor has tag 0 and CloseMotorDoor tag 1. Both
/// cases are shared instances, so equal values are also the same object.
/// </summary>
[Serializable] [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)][DebuggerDisplay("{__DebugDisplay(),nq}")][CompilationMapping(SourceConstructFlags.SumType)] public sealed class MotorDoorSetState: IEquatable<MotorDoorSetState>, IStructuralEquatable, IComparable<MotorDoorSetState>, System.IComparable, IStructuralComparable {
/// <summary>
/// Case number set once at construction; equality, hashing, ordering and every Is... test read it.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly int _tag;
/// <summary>
/// Shared instances returned by the case properties. The constructor is internal, so outside code
/// obtains values only through those properties.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly MotorDoorSetState _unique_OpenMotorDoor = new MotorDoorSetState(0);
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly MotorDoorSetState _unique_CloseMotorDoor = new MotorDoorSetState(1);

[DebuggerNonUserCode]
internal MotorDoorSetState(int _tag)
{
  this._tag = _tag;
}
/// <summary>
/// Returns the shared tag-0 instance rather than allocating a new one.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static MotorDoorSetState OpenMotorDoor
{
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  get
  {
    return MotorDoorSetState._unique_OpenMotorDoor;
  }
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsOpenMotorDoor
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 0;
  }
}
/// <summary>
/// Returns the shared tag-1 instance.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static MotorDoorSetState CloseMotorDoor
{
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  get
  {
    return MotorDoorSetState._unique_CloseMotorDoor;
  }
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsCloseMotorDoor
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 1;
  }
}
/// <summary>
/// Public view of _tag for case tests: 0 means open, 1 means close.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public int Tag
{
  [DebuggerNonUserCode]
  get
  {
    return this._tag;
  }
}
[DebuggerNonUserCode]
[SpecialName]
internal object __DebugDisplay()
{
  return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MotorDoorSetState,string>>(new PrintfFormat<FSharpFunc<MotorDoorSetState,string>,Unit,string,string>("%+0.8A")).Invoke(this);
}

public override string  ToString()
{
  return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MotorDoorSetState,string>>(new PrintfFormat<FSharpFunc<MotorDoorSetState,string>,Unit,string,string,MotorDoorSetState>("%+A")).Invoke(this);
}


/// <summary>
/// Example: OpenMotorDoor.CompareTo(CloseMotorDoor) computes 0 - 1 = -1, so open sorts first; the
/// reverse call gives 1, and comparing a case with itself gives 0.
/// </summary>
public int CompareTo(MotorDoorSetState obj) {
  if( this  is null )
  {
    return   obj is null?0: -1;
  }

  else
  {
    if( obj is null )
    {
      return 1;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return   tag1 == tag2? 0: tag1 - tag2;
    }
  }

}
/// <summary>
/// Non-generic overload; an argument that is not a MotorDoorSetState throws InvalidCastException at
/// the cast.
/// </summary>
public int CompareTo(object obj) {
  var obj2 = (MotorDoorSetState)obj;
  return  this.CompareTo(obj2);
}

/// <summary>
/// The comparer is unused; with only tags 0 and 1 the result is always -1, 0 or 1 for non-null
/// arguments.
/// </summary>
public int CompareTo(object obj, IComparer comp) {
  var obj3 = (MotorDoorSetState)obj;
  if( this  is null )
  {
    return   obj is null?0: -1;
  }

  else
  {
    if( obj is null )
    {
      return 1;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj3._tag;
      return   tag1 == tag2? 0: tag1 - tag2;
    }
  }

}

/// <summary>
/// OpenMotorDoor hashes to 0 and CloseMotorDoor to 1; the comparer argument is not used.
/// </summary>
public int GetHashCode(IEqualityComparer comp) {
  return  this  is null? 0: this._tag;
}

public sealed override int GetHashCode() {
  return  this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
}

/// <summary>
/// Non-matching types give false rather than an exception.
/// </summary>
public bool Equals(object obj, IEqualityComparer comp) {
  if( this  is null )
  {
    return   obj is null? true: false;
  }

  else
  {
    var obj2 = obj as MotorDoorSetState;
    if( obj2 is null )
    {
      return false;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj2._tag;
      return   tag1 == tag2? true: false;
    }
  }

}

/// <summary>
/// Compares tags, which for these two shared instances matches comparing references.
/// </summary>
public bool Equals(MotorDoorSetState obj) {
  if( this  is null )
  {
    return   obj is null? true: false;
  }

  else
  {
    if( obj is null )
    {
      return false;
    }

    else
    {
      int tag1 = this._tag;
      int tag2 = obj._tag;
      return   tag1 == tag2? true: false;
    }
  }

}
/// <summary>
/// Null or a value of another type gives false before the typed Equals runs.
/// </summary>
public sealed override bool Equals(object obj) {
  var obj1 = obj as MotorDoorSetState;
  return   obj1 is null? false: this.Equals(obj1);
}
}
[Serializable] [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)][DebuggerDisplay("{__DebugDisplay(),nq}")][CompilationMapping(SourceConstructFlags.SumType)] public partial class InstrumentStoreRequestMsg: IEquatable<InstrumentStoreRequestMsg>, IStructuralEquatable, IComparable<InstrumentStoreRequestMsg>, System.IComparable, IStructuralComparable {
/// <summary>
/// Tags 0 to 15 and 18 belong to the cases built by the New... factories below, while 16, 17 and 20
/// are held in the static fields.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly int _tag;
/// <summary>
/// Argument-free cases are kept as shared instances: LoadFactoryDefaults has tag 16,
/// RestartInstrument 17 and OverrideLockout 20.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly InstrumentStoreRequestMsg _unique_LoadFactoryDefaults = new InstrumentStoreRequestMsg(16);
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly InstrumentStoreRequestMsg _unique_RestartInstrument = new InstrumentStoreRequestMsg(17);
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly InstrumentStoreRequestMsg _unique_OverrideLockout = new InstrumentStoreRequestMsg(20);
/// <summary>
/// Stores the case number; in this code it is called by the static fields with 16, 17 and 20.
/// </summary>
[DebuggerNonUserCode]
internal InstrumentStoreRequestMsg(int _tag)
{
  this._tag = _tag;
}
/// <summary>
/// Each New... factory allocates a new case object holding its argument, so two calls with the same
/// argument return distinct instances. The string is stored as given, with no check here.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
public static InstrumentStoreRequestMsg NewConnectToInstrument(string item)
{
  return new InstrumentStoreRequestMsg.ConnectToInstrument(item);
}
/// <summary>
/// Like every Is... property here, this compares Tag with the case number in the matching factory's
/// CompilationMapping attribute, here 0.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsConnectToInstrument
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 0;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
public static InstrumentStoreRequestMsg NewSetAutoAttenuationEnabled(bool item)
{
  return new InstrumentStoreRequestMsg.SetAutoAttenuationEnabled(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetAutoAttenuationEnabled
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 1;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
public static InstrumentStoreRequestMsg NewSetAttenuationLevel(double item)
{
  return new InstrumentStoreRequestMsg.SetAttenuationLevel(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetAttenuationLevel
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 2;
  }
}
/// <summary>
/// The payload is AttenuationParametersArgs instantiated with four int type arguments.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
public static InstrumentStoreRequestMsg NewSetAttenuationParameters(AttenuationParametersArgs<int,int,int,int> item)
{
  return new InstrumentStoreRequestMsg.SetAttenuationParameters(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetAttenuationParameters
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 3;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
public static InstrumentStoreRequestMsg NewSetLaserEnabled(bool item)
{
  return new InstrumentStoreRequestMsg.SetLaserEnabled(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetLaserEnabled
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 4;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
public static InstrumentStoreRequestMsg NewSetLaserPower(double item)
{
  return new InstrumentStoreRequestMsg.SetLaserPower(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetLaserPower
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 5;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 6)]
public static InstrumentStoreRequestMsg NewSetOpticalSwitchIsExternal(bool item)
{
  return new InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetOpticalSwitchIsExternal
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 6;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 7)]
public static InstrumentStoreRequestMsg NewSetAlarmOutPolarity(bool item)
{
  return new InstrumentStoreRequestMsg.SetAlarmOutPolarity(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetAlarmOutPolarity
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 7;
  }
}
/// <summary>
/// Wraps a VaporSensitivity value under case number 8.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 8)]
public static InstrumentStoreRequestMsg NewSetVaporSensitivity(VaporSensitivity item)
{
  return new InstrumentStoreRequestMsg.SetVaporSensitivity(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetVaporSensitivity
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 8;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 9)]
public static InstrumentStoreRequestMsg NewSetDlsAngle(DlsAngle item)
{
  return new InstrumentStoreRequestMsg.SetDlsAngle(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetDlsAngle
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 9;
  }
}
/// <summary>
/// Both temperature values are FSharpOption&lt;double&gt;, so either one can be absent (None) on
/// its own.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 10)]
public static InstrumentStoreRequestMsg NewSetTemperatureTarget(TemperatureTargetArgs<FSharpOption<double>,FSharpOption<double>> item)
{
  return new InstrumentStoreRequestMsg.SetTemperatureTarget(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetTemperatureTarget
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 10;
  }
}
/// <summary>
/// Takes one of the two MotorDoorSetState instances defined above, under case number 11.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 11)]
public static InstrumentStoreRequestMsg NewSetMotorDoor(MotorDoorSetState item)
{
  return new InstrumentStoreRequestMsg.SetMotorDoor(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetMotorDoor
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 11;
  }
}
/// <summary>
/// Carries the address as a raw string; this factory does not parse or check it.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 12)]
public static InstrumentStoreRequestMsg NewValidateIPAddress(string item)
{
  return new InstrumentStoreRequestMsg.ValidateIPAddress(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsValidateIPAddress
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 12;
  }
}
/// <summary>
/// NetworkConfigArgs is instantiated with two string type arguments.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 13)]
public static InstrumentStoreRequestMsg NewSetNetworkConfig(NetworkConfigArgs<string,string> item)
{
  return new InstrumentStoreRequestMsg.SetNetworkConfig(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSetNetworkConfig
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 13;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 14)]
public static InstrumentStoreRequestMsg NewEnableCameraLight(bool item)
{
  return new InstrumentStoreRequestMsg.EnableCameraLight(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsEnableCameraLight
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 14;
  }
}
[CompilationMapping(SourceConstructFlags.UnionCase, 15)]
public static InstrumentStoreRequestMsg NewEnableTopLight(bool item)
{
  return new InstrumentStoreRequestMsg.EnableTopLight(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsEnableTopLight
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 15;
  }
}
/// <summary>
/// Returns the shared tag-16 instance, so every LoadFactoryDefaults value is the same object.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static InstrumentStoreRequestMsg LoadFactoryDefaults
{
  [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
  get
  {
    return InstrumentStoreRequestMsg._unique_LoadFactoryDefaults;
  }
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsLoadFactoryDefaults
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 16;
  }
}
/// <summary>
/// Returns the shared tag-17 instance, the same object on every call.
/// </summary>
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static InstrumentStoreRequestMsg RestartInstrument
{
  [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
  get
  {
    return InstrumentStoreRequestMsg._unique_RestartInstrument;
  }
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsRestartInstrument
{
  [DebuggerNonUserCode]
  get
  {
    return this.Tag == 17;
  }
}
/// <summary>
/// Case 18 carries the date and time as a string; this factory does no parsing.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 18)]
public static InstrumentStoreRequestMsg NewSetDateTime(string item)
{
  return new InstrumentStoreRequestMsg.SetDateTime(item);
}
}}
}
