/*
 * Gives InstrumentState field-by-field value equality and defines MeasurementError, a closed set
 * of error values told apart by a numeric tag. The five MeasurementError cases without data are
 * shared static instances. WorkflowError and ConductivityTooLowForCuvetteError are nested
 * subclasses that each hold one item. Ordering, hashing and equality all check the tag first. They
 * look at the item only when both sides carry the same tag and that case has one.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class InstrumentState : IEquatable<Shared.InstrumentState>
        {
            /// <summary>
            /// Compares every field in turn and stops at the first mismatch. Strings go through
            /// string.Equals, which is ordinal and counts two nulls as equal; other non-bool fields
            /// use their own Equals.
            /// </summary>
            public bool Equals(Shared.InstrumentState obj)
            {
                // A null argument is never equal, so comparing with null yields false instead of
                // throwing.
                if (obj is null)
                    return false;

                // The configuration and fwCommunicationError fields near the end are compared with
                // F# generic equality rather than their own Equals.
                return starting == obj.starting
                    && startupChecksFailed == obj.startupChecksFailed
                    && temperatureLocked == obj.temperatureLocked
                    && temperatureSetPoint.Equals(obj.temperatureSetPoint)
                    && temperatureMinimum.Equals(obj.temperatureMinimum)
                    && temperatureMaximum.Equals(obj.temperatureMaximum)
                    && temperatureLockRange.Equals(obj.temperatureLockRange)
                    && cuvetteId.Equals(obj.cuvetteId)
                    && autoAttenuationEnabled == obj.autoAttenuationEnabled
                    && attenuationLevel.Equals(obj.attenuationLevel)
                    && attenuationLowerTarget == obj.attenuationLowerTarget
                    && attenuationLowerThreshold == obj.attenuationLowerThreshold
                    && attenuationUpperTarget == obj.attenuationUpperTarget
                    && attenuationUpperThreshold == obj.attenuationUpperThreshold
                    && laserEnabled == obj.laserEnabled
                    && laserPower.Equals(obj.laserPower)
                    && integrationTime.Equals(obj.integrationTime)
                    && powerButtonReleased == obj.powerButtonReleased
                    && doorOpen == obj.doorOpen
                    && motorDoorState.Equals(obj.motorDoorState)
                    && string.Equals(ipAddress, obj.ipAddress)
                    && string.Equals(subnetMask, obj.subnetMask)
                    && dhcpEnabled == obj.dhcpEnabled
                    && port == obj.port
                    && collectionEnabled == obj.collectionEnabled
                    && usbExportEnabled == obj.usbExportEnabled
                    && opticalFiberHasSwitch == obj.opticalFiberHasSwitch
                    && opticalFiberSwitchIsExternal == obj.opticalFiberSwitchIsExternal
                    && alarmOutHasSwitch == obj.alarmOutHasSwitch
                    && alarmOutIsActiveLow == obj.alarmOutIsActiveLow
                    && vaporSensitivity.Equals(obj.vaporSensitivity)
                    && hasSwitchableDlsAngle == obj.hasSwitchableDlsAngle
                    && dlsAngle.Equals(obj.dlsAngle)
                    && pressurizationHardwarePresent == obj.pressurizationHardwarePresent
                    && pressurizationState.Equals(obj.pressurizationState)
                    && autoInjectionCount == obj.autoInjectionCount
                    && string.Equals(lastIpValidated, obj.lastIpValidated)
                    && lastIpValidationResult.Equals(obj.lastIpValidationResult)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(configuration, obj.configuration)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(fwCommunicationError, obj.fwCommunicationError)
                    && wellCount.Equals(obj.wellCount)
                    && wellPosition.Equals(obj.wellPosition)
                    && cameraPosition.Equals(obj.cameraPosition)
                    && stageMoving == obj.stageMoving;
            }

            /// <summary>
            /// Any argument that is not an InstrumentState, null included, returns false;
            /// everything else goes to the typed overload.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Shared.InstrumentState state)
                    return Equals(state);
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class MeasurementError : IEquatable<Shared.MeasurementError>, IStructuralEquatable, IComparable<Shared.MeasurementError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These numbers match the values each case passes to the constructor and the values
            /// tested by the Is properties below.
            /// </summary>
            public static class Tags { public const int StateSetError = 0; public const int DoorOpen = 1; public const int LockoutFailed = 2; public const int AutoAttenuationFailedError = 3; public const int StateChangedError = 4; public const int WorkflowError = 5; public const int ConductivityTooLowForCuvetteError = 6; }
            /// <summary>
            /// Set once in the constructor. It alone says which case an instance is, and CompareTo
            /// uses it to order cases.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// One shared instance per data-free case, so StateSetError and the four properties
            /// after it return the same object on every call.
            /// </summary>
            internal static readonly Shared.MeasurementError _unique_StateSetError = new Shared.MeasurementError(0);
            internal static readonly Shared.MeasurementError _unique_DoorOpen = new Shared.MeasurementError(1);
            internal static readonly Shared.MeasurementError _unique_LockoutFailed = new Shared.MeasurementError(2);
            internal static readonly Shared.MeasurementError _unique_AutoAttenuationFailedError = new Shared.MeasurementError(3);
            internal static readonly Shared.MeasurementError _unique_StateChangedError = new Shared.MeasurementError(4);

            /// <summary>
            /// Internal, so instances come only from this type and its nested case classes; those
            /// pass 5 and 6.
            /// </summary>
            internal MeasurementError(int _tag)
            {
                this._tag = _tag;
            }

            public static Shared.MeasurementError StateSetError => _unique_StateSetError;
            public bool IsStateSetError => Tag == 0;

            public static Shared.MeasurementError DoorOpen => _unique_DoorOpen;
            public bool IsDoorOpen => Tag == 1;

            public static Shared.MeasurementError LockoutFailed => _unique_LockoutFailed;
            public bool IsLockoutFailed => Tag == 2;

            public static Shared.MeasurementError AutoAttenuationFailedError => _unique_AutoAttenuationFailedError;
            public bool IsAutoAttenuationFailedError => Tag == 3;

            public static Shared.MeasurementError StateChangedError => _unique_StateChangedError;
            public bool IsStateChangedError => Tag == 4;

            /// <summary>
            /// Each call allocates a new object and there is no shared instance, so compare with
            /// Equals rather than by reference.
            /// </summary>
            public static Shared.MeasurementError NewWorkflowError(string item)
            {
                return new Shared.MeasurementError.WorkflowError(item);
            }

            public bool IsWorkflowError => Tag == 5;

            public static Shared.MeasurementError NewConductivityTooLowForCuvetteError(Shared.CuvetteId item)
            {
                return new Shared.MeasurementError.ConductivityTooLowForCuvetteError(item);
            }

            public bool IsConductivityTooLowForCuvetteError => Tag == 6;

            public int Tag => _tag;

            /// <summary>
            /// Formats through the F# structural printer with "%+A", so the text shows the case
            /// name and any item.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.MeasurementError, string>>(
                    new PrintfFormat<FSharpFunc<Shared.MeasurementError, string>, Unit, string, string, Shared.MeasurementError>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Any instance sorts after null, which returns 1. Different tags return the tag
            /// difference: DoorOpen (1) against WorkflowError (5) gives -4, so cases sort in tag
            /// order.
            /// </summary>
            public int CompareTo(Shared.MeasurementError obj)
            {
                if (obj is null)
                    return 1;
                if (_tag != obj._tag)
                    return _tag - obj._tag;

                // Equal tags mean both sides are the same case, so only the two item-carrying
                // cases are checked further; data-free cases compare as 0.
                switch (this)
                {
                    case WorkflowError workflow when obj is WorkflowError other:
                        // Ordinal order ignores culture, and a null item sorts before any non-null
                        // one.
                        return string.CompareOrdinal(workflow.item, other.item);
                    case ConductivityTooLowForCuvetteError conductivity when obj is ConductivityTooLowForCuvetteError other:
                        // Uses F#'s GenericComparer for the cuvette id, whereas the IComparer
                        // overload below uses the caller's comparer.
                        return conductivity.item.CompareTo((object)other.item, LanguagePrimitives.GenericComparer);
                    default:
                        return 0;
                }
            }

            public int CompareTo(object obj)
            {
                // Casts and then delegates, so an argument of another type throws
                // InvalidCastException, while null casts fine and yields 1.
                return CompareTo((Shared.MeasurementError)obj);
            }

            /// <summary>
            /// Orders the same way as the typed CompareTo, except that the cuvette id is compared
            /// with the comp passed in.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var error = (Shared.MeasurementError)obj;
                if (error is null)
                    return 1;
                if (_tag != error._tag)
                    return _tag - error._tag;

                switch (this)
                {
                    case WorkflowError workflow when error is WorkflowError other:
                        return string.CompareOrdinal(workflow.item, other.item);
                    case ConductivityTooLowForCuvetteError conductivity when error is ConductivityTooLowForCuvetteError other:
                        return conductivity.item.CompareTo((object)other.item, comp);
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Data-free cases hash to their tag, so DoorOpen hashes to 1. Item-carrying cases seed
            /// with their tag and mix in the item's hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                switch (this)
                {
                    case WorkflowError workflow:
                    {
                        int hash = 5;
                        string item = workflow.item;
                        int itemHash = item == null ? 0 : item.GetHashCode();
                        // Worked example: the seed 5 gives (5<<6)+(5>>2) = 320+1 = 321. With a
                        // null item the result is -1640531527 + 321 = -1640531206. A non-null item
                        // adds its string hash, and the sum wraps on overflow in the default
                        // unchecked context.
                        hash = -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    case ConductivityTooLowForCuvetteError conductivity:
                    {
                        int hash = 6;
                        // Same mixing from seed 6: (6<<6)+(6>>2) = 384+1 = 385, plus the cuvette
                        // id's hash under comp.
                        hash = -1640531527 + (conductivity.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    default:
                        return _tag;
                }
            }

            public override int GetHashCode()
            {
                // Passes F#'s GenericEqualityComparer so the parameterless hash matches the
                // comparer-based one.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Non-MeasurementError arguments and null return false. Only the cuvette id is
            /// compared under comp; WorkflowError text is always compared ordinally.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is Shared.MeasurementError error))
                    return false;
                if (_tag != error._tag)
                    return false;

                switch (this)
                {
                    case WorkflowError workflow when error is WorkflowError other:
                        return string.Equals(workflow.item, other.item);
                    case ConductivityTooLowForCuvetteError conductivity when error is ConductivityTooLowForCuvetteError other:
                        return conductivity.item.Equals((object)other.item, comp);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// The tag check alone decides the data-free cases. WorkflowError items compare
            /// ordinally, with two nulls equal, and cuvette ids compare by their own Equals.
            /// </summary>
            public bool Equals(Shared.MeasurementError obj)
            {
                if (obj is null)
                    return false;
                if (_tag != obj._tag)
                    return false;

                switch (this)
                {
                    case WorkflowError workflow when obj is WorkflowError other:
                        return string.Equals(workflow.item, other.item);
                    case ConductivityTooLowForCuvetteError conductivity when obj is ConductivityTooLowForCuvetteError other:
                        return conductivity.item.Equals(other.item);
                    default:
                        return true;
                }
            }

            public override bool Equals(object obj)
            {
                if (obj is Shared.MeasurementError error)
                    return Equals(error);
                return false;
            }

            /// <summary>
            /// Tag 5 case holding free text. The factory does not check it, so the item may be
            /// null.
            /// </summary>
            [Serializable]
            public class WorkflowError : Shared.MeasurementError
            {
                internal readonly string item;

                internal WorkflowError(string item) : base(5)
                {
                    this.item = item;
                }

                /// <summary>
                /// Marks Item as field 0 of case 5 for F# reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public string Item => item;
            }

            /// <summary>
            /// Tag 6 case holding the cuvette id that the conductivity check applied to.
            /// </summary>
            [Serializable]
            public class ConductivityTooLowForCuvetteError : Shared.MeasurementError
            {
                internal readonly Shared.CuvetteId item;

                internal ConductivityTooLowForCuvetteError(Shared.CuvetteId item) : base(6)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public Shared.CuvetteId Item => item;
            }
        }
    }
}
