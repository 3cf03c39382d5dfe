/*
 * Gives the StateElement cases of InstrumentSettings their ordering, hash and equality, each
 * written as a switch on the value's Tag that casts the operands to the matching case class.
 * Ordering and equality cast the second operand to the first one's case without checking its tag,
 * so both must already share a case, or the cast throws. Boolean payloads order false before true
 * and are hashed as 0 or 1. Double payloads use the numeric operators, handing NaN to the F#
 * generic comparison with the supplied comparer. DlsAngle, PressureState, CuvetteId and WellCount
 * payloads use their own comparer-aware methods, and every hash is seeded with the tag number.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.PlateTypes;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;

namespace TORRETO.DynamoCore.Collection;

public static partial class InstrumentSettings
{
    /// <summary>
    /// Returns a negative, zero or positive order for two values of the same StateElement case.
    /// objTemp is cast to the case picked by _this.Tag, so a caller must sort out differing cases
    /// first; an objTemp of another case makes the cast throw InvalidCastException. comp is used
    /// only by the double fallback and the nested CompareTo calls, and boolean cases ignore it.
    /// </summary>
    internal static int CompareStateElements(IComparer comp, InstrumentSettings.StateElement _this, InstrumentSettings.StateElement objTemp, Unit unitVar)
    {
        // Each branch reads the same payload field or fields from both operands, so the result
        // reflects only the payload and never the tag.
        switch (_this.Tag)
        {
            // Tag 0 and any tag value not listed below share this branch and are treated as
            // DoorClosed.
            case 0:
            default:
                {
                    InstrumentSettings.StateElement.DoorClosed _this2 = (InstrumentSettings.StateElement.DoorClosed)_this;
                    InstrumentSettings.StateElement.DoorClosed objTemp2 = (InstrumentSettings.StateElement.DoorClosed)objTemp;
                    bool item = _this2.item;
                    bool item2 = objTemp2.item;
                    // Maps false to 0 and true to 1 and subtracts, so the result is only ever -1,
                    // 0 or 1 and false sorts first; true against false gives 1 - 0 = 1.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 1:
                {
                    InstrumentSettings.StateElement.MotorDoorClosed _this3 = (InstrumentSettings.StateElement.MotorDoorClosed)_this;
                    InstrumentSettings.StateElement.MotorDoorClosed objTemp3 = (InstrumentSettings.StateElement.MotorDoorClosed)objTemp;
                    bool item = _this3.item;
                    bool item2 = objTemp3.item;
                    // Same 0/1 subtraction: false against true gives 0 - 1 = -1.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 2:
                {
                    InstrumentSettings.StateElement.NonDisposableCuvette _this4 = (InstrumentSettings.StateElement.NonDisposableCuvette)_this;
                    InstrumentSettings.StateElement.NonDisposableCuvette objTemp4 = (InstrumentSettings.StateElement.NonDisposableCuvette)objTemp;
                    bool item = _this4.item;
                    bool item2 = objTemp4.item;
                    // Same 0/1 subtraction; two equal flags give 0 whichever value they hold.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 3:
                {
                    InstrumentSettings.StateElement.AutoAttenuationEnabled _this5 = (InstrumentSettings.StateElement.AutoAttenuationEnabled)_this;
                    InstrumentSettings.StateElement.AutoAttenuationEnabled objTemp5 = (InstrumentSettings.StateElement.AutoAttenuationEnabled)objTemp;
                    bool item = _this5.item;
                    bool item2 = objTemp5.item;
                    // Same 0/1 subtraction, ordering disabled before enabled by value alone.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 4:
                {
                    InstrumentSettings.StateElement.AutoAttenuationRunning _this6 = (InstrumentSettings.StateElement.AutoAttenuationRunning)_this;
                    InstrumentSettings.StateElement.AutoAttenuationRunning objTemp6 = (InstrumentSettings.StateElement.AutoAttenuationRunning)objTemp;
                    bool item = _this6.item;
                    bool item2 = objTemp6.item;
                    // Same 0/1 subtraction; true against true gives 1 - 1 = 0.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 5:
                {
                    InstrumentSettings.StateElement.AttenuationLevel _this7 = (InstrumentSettings.StateElement.AttenuationLevel)_this;
                    InstrumentSettings.StateElement.AttenuationLevel objTemp7 = (InstrumentSettings.StateElement.AttenuationLevel)objTemp;
                    double item = _this7.item;
                    double item2 = objTemp7.item;
                    // The three operator tests settle every pair of ordinary doubles, including
                    // -0.0 against 0.0, which == treats as equal and so returns 0.
                    if (item < item2)
                    {
                        return -1;
                    }
                    if (item > item2)
                    {
                        return 1;
                    }
                    if (item == item2)
                    {
                        return 0;
                    }
                    // Reached only when <, > and == are all false, which happens only if at least
                    // one value is NaN; the result then comes from the F# generic comparison using
                    // comp.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                }

            case 6:
                {
                    InstrumentSettings.StateElement.LaserEnabled _this8 = (InstrumentSettings.StateElement.LaserEnabled)_this;
                    InstrumentSettings.StateElement.LaserEnabled objTemp8 = (InstrumentSettings.StateElement.LaserEnabled)objTemp;
                    bool normal = _this8._enabled;
                    bool normal2 = objTemp8._enabled;
                    // This case keeps its flag in _enabled rather than item; ordering is still the
                    // 0/1 subtraction with false first.
                    return (normal ? 1 : 0) - (normal2 ? 1 : 0);
                }

            case 7:
                {
                    InstrumentSettings.StateElement.LaserPower _this9 = (InstrumentSettings.StateElement.LaserPower)_this;
                    InstrumentSettings.StateElement.LaserPower objTemp9 = (InstrumentSettings.StateElement.LaserPower)objTemp;
                    double item = _this9.item;
                    double item2 = objTemp9.item;
                    // For 2.5 against 3.0 the first test returns -1 at once; the later tests run
                    // only when the values are not strictly less.
                    if (item < item2)
                    {
                        return -1;
                    }
                    if (item > item2)
                    {
                        return 1;
                    }
                    if (item == item2)
                    {
                        return 0;
                    }
                    // For 5.0 against NaN, 5.0 < NaN, 5.0 > NaN and 5.0 == NaN are all false, so
                    // control arrives here.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                }

            case 8:
                {
                    InstrumentSettings.StateElement.LaserDither _this10 = (InstrumentSettings.StateElement.LaserDither)_this;
                    InstrumentSettings.StateElement.LaserDither objTemp10 = (InstrumentSettings.StateElement.LaserDither)objTemp;
                    bool normal3 = _this10._enabled;
                    bool normal4 = objTemp10._enabled;
                    // Reads _enabled like LaserEnabled; true against false gives 1.
                    return (normal3 ? 1 : 0) - (normal4 ? 1 : 0);
                }

            case 9:
                {
                    InstrumentSettings.StateElement.TemperatureTarget _this11 = (InstrumentSettings.StateElement.TemperatureTarget)_this;
                    InstrumentSettings.StateElement.TemperatureTarget objTemp11 = (InstrumentSettings.StateElement.TemperatureTarget)objTemp;
                    double item = _this11.item;
                    double item2 = objTemp11.item;
                    // Same less, greater, equal chain as the other double cases.
                    if (item < item2)
                    {
                        return -1;
                    }
                    if (item > item2)
                    {
                        return 1;
                    }
                    if (item == item2)
                    {
                        return 0;
                    }
                    // NaN fallback, as in the other double cases.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                }

            case 10:
                {
                    InstrumentSettings.StateElement.TemperatureTargetWithRampRate _this12 = (InstrumentSettings.StateElement.TemperatureTargetWithRampRate)_this;
                    InstrumentSettings.StateElement.TemperatureTargetWithRampRate objTemp12 = (InstrumentSettings.StateElement.TemperatureTargetWithRampRate)objTemp;
                    // Compares item1 with the same less, greater, equal chain folded into one
                    // expression, using the generic comparer only when NaN is involved.
                    int num = ((!(_this12.item1 < objTemp12.item1)) ? ((!(_this12.item1 > objTemp12.item1)) ? ((_this12.item1 == objTemp12.item1) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _this12.item1, objTemp12.item1)) : 1) : (-1));
                    // item1 decides the order whenever it differs, and item2 only breaks ties:
                    // (25, 0.5) against (20, 9) returns 1 without reading item2, while (20, 1)
                    // against (20, 2) ties on item1 and goes on.
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    // Reached only when item1 compared as 0; (20, 1) against (20, 2) returns -1
                    // from the first test below.
                    double item = _this12.item2;
                    double item2 = objTemp12.item2;
                    if (item < item2)
                    {
                        return -1;
                    }
                    if (item > item2)
                    {
                        return 1;
                    }
                    if (item == item2)
                    {
                        return 0;
                    }
                    // NaN fallback for item2, reached only after item1 tied.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                }

            case 11:
                {
                    InstrumentSettings.StateElement.TemperatureLocked _this13 = (InstrumentSettings.StateElement.TemperatureLocked)_this;
                    InstrumentSettings.StateElement.TemperatureLocked objTemp13 = (InstrumentSettings.StateElement.TemperatureLocked)objTemp;
                    bool item = _this13.item;
                    bool item2 = objTemp13.item;
                    // Same 0/1 subtraction as the other boolean cases.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 12:
                {
                    InstrumentSettings.StateElement.DlsIntegrationTime _this14 = (InstrumentSettings.StateElement.DlsIntegrationTime)_this;
                    InstrumentSettings.StateElement.DlsIntegrationTime objTemp14 = (InstrumentSettings.StateElement.DlsIntegrationTime)objTemp;
                    // Double payload, ordered by the same chain as AttenuationLevel.
                    double item = _this14.item;
                    double item2 = objTemp14.item;
                    if (item < item2)
                    {
                        return -1;
                    }
                    if (item > item2)
                    {
                        return 1;
                    }
                    if (item == item2)
                    {
                        return 0;
                    }
                    // NaN fallback, as in the other double cases.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                }

            case 13:
                {
                    InstrumentSettings.StateElement.OpticalFiberExternal _this15 = (InstrumentSettings.StateElement.OpticalFiberExternal)_this;
                    InstrumentSettings.StateElement.OpticalFiberExternal objTemp15 = (InstrumentSettings.StateElement.OpticalFiberExternal)objTemp;
                    bool item = _this15.item;
                    bool item2 = objTemp15.item;
                    // Same 0/1 subtraction: false against true gives -1.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 14:
                {
                    InstrumentSettings.StateElement.AlarmOutPolarity _this16 = (InstrumentSettings.StateElement.AlarmOutPolarity)_this;
                    InstrumentSettings.StateElement.AlarmOutPolarity objTemp16 = (InstrumentSettings.StateElement.AlarmOutPolarity)objTemp;
                    bool item = _this16.item;
                    bool item2 = objTemp16.item;
                    // Same 0/1 subtraction; equal flags give 0.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 15:
                {
                    InstrumentSettings.StateElement.ConstantCurrentMode _this17 = (InstrumentSettings.StateElement.ConstantCurrentMode)_this;
                    InstrumentSettings.StateElement.ConstantCurrentMode objTemp17 = (InstrumentSettings.StateElement.ConstantCurrentMode)objTemp;
                    bool item = _this17.item;
                    bool item2 = objTemp17.item;
                    // Same 0/1 subtraction with false first.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 16:
                {
                    InstrumentSettings.StateElement.DlsAngleState _this18 = (InstrumentSettings.StateElement.DlsAngleState)_this;
                    InstrumentSettings.StateElement.DlsAngleState objTemp18 = (InstrumentSettings.StateElement.DlsAngleState)objTemp;
                    DlsAngle item3 = _this18.item;
                    DlsAngle item4 = objTemp18.item;
                    // Uses DlsAngle's own CompareTo and passes comp through, so the nested value
                    // is ordered under the same comparer as the outer one.
                    return item3.CompareTo((object)item4, comp);
                }

            case 17:
                {
                    InstrumentSettings.StateElement.PressurizationState _this19 = (InstrumentSettings.StateElement.PressurizationState)_this;
                    InstrumentSettings.StateElement.PressurizationState objTemp19 = (InstrumentSettings.StateElement.PressurizationState)objTemp;
                    PressureState item5 = _this19.item;
                    PressureState item6 = objTemp19.item;
                    // Uses PressureState's own comparer-aware CompareTo, with comp passed through
                    // as for DlsAngle.
                    return item5.CompareTo((object)item6, comp);
                }

            case 18:
                {
                    InstrumentSettings.StateElement.Cuvette _this20 = (InstrumentSettings.StateElement.Cuvette)_this;
                    InstrumentSettings.StateElement.Cuvette objTemp20 = (InstrumentSettings.StateElement.Cuvette)objTemp;
                    CuvetteId item7 = _this20.item;
                    CuvetteId item8 = objTemp20.item;
                    // Uses the CuvetteId payload's own comparer-aware CompareTo and returns its
                    // result unchanged.
                    return item7.CompareTo((object)item8, comp);
                }

            case 19:
                {
                    InstrumentSettings.StateElement.PressureLocked _this21 = (InstrumentSettings.StateElement.PressureLocked)_this;
                    InstrumentSettings.StateElement.PressureLocked objTemp21 = (InstrumentSettings.StateElement.PressureLocked)objTemp;
                    bool item = _this21.item;
                    bool item2 = objTemp21.item;
                    // Same 0/1 subtraction as the other boolean cases.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 20:
                {
                    InstrumentSettings.StateElement.ElsDetectorSaturated _this22 = (InstrumentSettings.StateElement.ElsDetectorSaturated)_this;
                    InstrumentSettings.StateElement.ElsDetectorSaturated objTemp22 = (InstrumentSettings.StateElement.ElsDetectorSaturated)objTemp;
                    bool item = _this22.item;
                    bool item2 = objTemp22.item;
                    // Same 0/1 subtraction: true against false gives 1.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 21:
                {
                    InstrumentSettings.StateElement.StageMoving _this23 = (InstrumentSettings.StateElement.StageMoving)_this;
                    InstrumentSettings.StateElement.StageMoving objTemp23 = (InstrumentSettings.StateElement.StageMoving)objTemp;
                    bool item = _this23.item;
                    bool item2 = objTemp23.item;
                    // Same 0/1 subtraction; equal flags give 0.
                    return (item ? 1 : 0) - (item2 ? 1 : 0);
                }

            case 22:
                {
                    InstrumentSettings.StateElement.WellCount _this24 = (InstrumentSettings.StateElement.WellCount)_this;
                    InstrumentSettings.StateElement.WellCount objTemp24 = (InstrumentSettings.StateElement.WellCount)objTemp;
                    WellCount item9 = _this24.item;
                    WellCount item10 = objTemp24.item;
                    // Uses WellCount's own comparer-aware CompareTo, and the last listed tag
                    // returns its result unchanged.
                    return item9.CompareTo((object)item10, comp);
                }
        }
    }

    /// <summary>
    /// Hashes one StateElement by seeding num with the case's tag number, then applying num =
    /// -1640531527 + fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2) once per payload field. The
    /// arithmetic is unchecked, so overflow wraps instead of throwing. Boolean payloads add 0 or 1
    /// directly. Double and nested payloads are hashed through comp.
    /// </summary>
    internal static int HashStateElement(IEqualityComparer comp, InstrumentSettings.StateElement _this, Unit unitVar)
    {
        int num = 0;
        switch (_this.Tag)
        {
            // Tag 0 and any unlisted tag hash as DoorClosed with seed 0.
            case 0:
            default:
                {
                    InstrumentSettings.StateElement.DoorClosed obj14 = (InstrumentSettings.StateElement.DoorClosed)_this;
                    num = 0;
                    // With num = 0 both shifts add nothing, so true hashes to -1640531527 + 1 =
                    // -1640531526 and false to -1640531527.
                    num = unchecked(-1640531527 + ((obj14.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 1:
                {
                    InstrumentSettings.StateElement.MotorDoorClosed obj13 = (InstrumentSettings.StateElement.MotorDoorClosed)_this;
                    num = 1;
                    // Seed 1 adds (1 << 6) + (1 >> 2) = 64 + 0, so false gives -1640531463, and
                    // the tag seed keeps this apart from DoorClosed with the same flag.
                    num = unchecked(-1640531527 + ((obj13.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 2:
                {
                    InstrumentSettings.StateElement.NonDisposableCuvette obj12 = (InstrumentSettings.StateElement.NonDisposableCuvette)_this;
                    num = 2;
                    // Seed 2 adds 128 + 0; true gives -1640531527 + 128 + 1 = -1640531398.
                    num = unchecked(-1640531527 + ((obj12.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 3:
                {
                    InstrumentSettings.StateElement.AutoAttenuationEnabled obj11 = (InstrumentSettings.StateElement.AutoAttenuationEnabled)_this;
                    num = 3;
                    // Seed 3 adds 192 + 0; true gives -1640531334.
                    num = unchecked(-1640531527 + ((obj11.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 4:
                {
                    InstrumentSettings.StateElement.AutoAttenuationRunning obj10 = (InstrumentSettings.StateElement.AutoAttenuationRunning)_this;
                    num = 4;
                    // Seed 4 adds 256 + 1 = 257; false gives -1640531270.
                    num = unchecked(-1640531527 + ((obj10.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 5:
                {
                    InstrumentSettings.StateElement.AttenuationLevel obj9 = (InstrumentSettings.StateElement.AttenuationLevel)_this;
                    num = 5;
                    // The double payload is hashed through comp rather than by the boolean 0/1
                    // rule, so this hash follows whatever comp produces for doubles.
                    int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj9.item);
                    // Seed 5 adds (5 << 6) + (5 >> 2) = 320 + 1 = 321 on top of the constant and
                    // the payload hash.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 6:
                {
                    InstrumentSettings.StateElement.LaserEnabled obj8 = (InstrumentSettings.StateElement.LaserEnabled)_this;
                    num = 6;
                    // Hashes the _enabled field; seed 6 adds 384 + 1 = 385, so true gives
                    // -1640531527 + 385 + 1 = -1640531141.
                    num = unchecked(-1640531527 + ((obj8._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 7:
                {
                    InstrumentSettings.StateElement.LaserPower obj7 = (InstrumentSettings.StateElement.LaserPower)_this;
                    num = 7;
                    int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj7.item);
                    // Seed 7 adds 448 + 1 = 449 to the comparer-supplied double hash.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 8:
                {
                    InstrumentSettings.StateElement.LaserDither obj6 = (InstrumentSettings.StateElement.LaserDither)_this;
                    num = 8;
                    // Seed 8 adds 512 + 2 = 514; true gives -1640531012.
                    num = unchecked(-1640531527 + ((obj6._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 9:
                {
                    InstrumentSettings.StateElement.TemperatureTarget obj5 = (InstrumentSettings.StateElement.TemperatureTarget)_this;
                    num = 9;
                    int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj5.item);
                    // Seed 9 adds 576 + 2 = 578 to the double hash from comp.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 10:
                {
                    InstrumentSettings.StateElement.TemperatureTargetWithRampRate obj4 = (InstrumentSettings.StateElement.TemperatureTargetWithRampRate)_this;
                    num = 10;
                    // item2 is mixed in first and item1 second, and the first result becomes num
                    // for the second step, so reordering the two steps changes every hash of this
                    // case.
                    int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj4.item2);
                    // Seed 10 adds 640 + 2 = 642 in this first step.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj4.item1);
                    // num is now the large intermediate result, so << 6 can shift bits out and >>
                    // 2 is an arithmetic shift that keeps the sign of a negative int; unchecked
                    // lets both wrap without error.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 11:
                {
                    InstrumentSettings.StateElement.TemperatureLocked obj3 = (InstrumentSettings.StateElement.TemperatureLocked)_this;
                    num = 11;
                    // Seed 11 adds 704 + 2 = 706; false gives -1640530821.
                    num = unchecked(-1640531527 + ((obj3.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 12:
                {
                    InstrumentSettings.StateElement.DlsIntegrationTime obj2 = (InstrumentSettings.StateElement.DlsIntegrationTime)_this;
                    num = 12;
                    int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, obj2.item);
                    // Seed 12 adds 768 + 3 = 771 to the double hash from comp.
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 13:
                {
                    InstrumentSettings.StateElement.OpticalFiberExternal opticalFiberExternal = (InstrumentSettings.StateElement.OpticalFiberExternal)_this;
                    num = 13;
                    // Seed 13 adds 832 + 3 = 835; true gives -1640530691.
                    num = unchecked(-1640531527 + ((opticalFiberExternal.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 14:
                {
                    InstrumentSettings.StateElement.AlarmOutPolarity alarmOutPolarity = (InstrumentSettings.StateElement.AlarmOutPolarity)_this;
                    num = 14;
                    // Seed 14 adds 896 + 3 = 899; false gives -1640530628.
                    num = unchecked(-1640531527 + ((alarmOutPolarity.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 15:
                {
                    InstrumentSettings.StateElement.ConstantCurrentMode constantCurrentMode = (InstrumentSettings.StateElement.ConstantCurrentMode)_this;
                    num = 15;
                    // Seed 15 adds 960 + 3 = 963; true gives -1640530563.
                    num = unchecked(-1640531527 + ((constantCurrentMode.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 16:
                {
                    InstrumentSettings.StateElement.DlsAngleState dlsAngleState = (InstrumentSettings.StateElement.DlsAngleState)_this;
                    num = 16;
                    // The nested DlsAngle supplies its own comparer-aware hash, which is mixed
                    // with seed 16 adding 1024 + 4 = 1028.
                    int hash = dlsAngleState.item.GetHashCode(comp);
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 17:
                {
                    InstrumentSettings.StateElement.PressurizationState pressurizationState = (InstrumentSettings.StateElement.PressurizationState)_this;
                    num = 17;
                    // PressureState hashes itself with comp; seed 17 adds 1088 + 4 = 1092.
                    int hash = pressurizationState.item.GetHashCode(comp);
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 18:
                {
                    InstrumentSettings.StateElement.Cuvette cuvette = (InstrumentSettings.StateElement.Cuvette)_this;
                    num = 18;
                    // The CuvetteId payload hashes itself with comp; seed 18 adds 1152 + 4 = 1156.
                    int hash = cuvette.item.GetHashCode(comp);
                    num = unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 19:
                {
                    InstrumentSettings.StateElement.PressureLocked pressureLocked = (InstrumentSettings.StateElement.PressureLocked)_this;
                    num = 19;
                    // Seed 19 adds 1216 + 4 = 1220; true gives -1640530306.
                    num = unchecked(-1640531527 + ((pressureLocked.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 20:
                {
                    InstrumentSettings.StateElement.ElsDetectorSaturated elsDetectorSaturated = (InstrumentSettings.StateElement.ElsDetectorSaturated)_this;
                    num = 20;
                    // Seed 20 adds 1280 + 5 = 1285; false gives -1640530242.
                    num = unchecked(-1640531527 + ((elsDetectorSaturated.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 21:
                {
                    InstrumentSettings.StateElement.StageMoving stageMoving = (InstrumentSettings.StateElement.StageMoving)_this;
                    num = 21;
                    // Seed 21 adds 1344 + 5 = 1349; true gives -1640530177.
                    num = unchecked(-1640531527 + ((stageMoving.item ? 1 : 0) + ((num << 6) + (num >> 2))));
                    return num;
                }

            case 22:
                {
                    InstrumentSettings.StateElement.WellCount obj = (InstrumentSettings.StateElement.WellCount)_this;
                    num = 22;
                    // WellCount hashes itself with comp before the final mix with seed 22.
                    int hash = obj.item.GetHashCode(comp);
                    // Returns the mixed value directly instead of storing it in num first; seed 22
                    // adds 1408 + 5 = 1413.
                    return unchecked(-1640531527 + (hash + ((num << 6) + (num >> 2))));
                }
        }
    }

    /// <summary>
    /// Tests two values of the same case field by field. that is cast to _this's case without a tag
    /// check, so callers must match tags first or the cast throws. Booleans and doubles use == and
    /// ignore comp, so a NaN payload is not equal even to itself here. Nested payloads call their
    /// own Equals with comp.
    /// </summary>
    internal static bool EqualsStateElements(InstrumentSettings.StateElement _this, InstrumentSettings.StateElement that, IEqualityComparer comp, Unit unitVar)
    {
        // The cases are listed in a different order from the two methods above, but each tag maps
        // to the same case class.
        switch (_this.Tag)
        {
            case 1:
                {
                    InstrumentSettings.StateElement.MotorDoorClosed _this3 = (InstrumentSettings.StateElement.MotorDoorClosed)_this;
                    InstrumentSettings.StateElement.MotorDoorClosed that3 = (InstrumentSettings.StateElement.MotorDoorClosed)that;
                    // Plain bool equality; comp plays no part.
                    return _this3.item == that3.item;
                }
            case 2:
                {
                    InstrumentSettings.StateElement.NonDisposableCuvette _this4 = (InstrumentSettings.StateElement.NonDisposableCuvette)_this;
                    InstrumentSettings.StateElement.NonDisposableCuvette that4 = (InstrumentSettings.StateElement.NonDisposableCuvette)that;
                    return _this4.item == that4.item;
                }
            case 3:
                {
                    InstrumentSettings.StateElement.AutoAttenuationEnabled _this5 = (InstrumentSettings.StateElement.AutoAttenuationEnabled)_this;
                    InstrumentSettings.StateElement.AutoAttenuationEnabled that5 = (InstrumentSettings.StateElement.AutoAttenuationEnabled)that;
                    return _this5.item == that5.item;
                }
            case 4:
                {
                    InstrumentSettings.StateElement.AutoAttenuationRunning _this6 = (InstrumentSettings.StateElement.AutoAttenuationRunning)_this;
                    InstrumentSettings.StateElement.AutoAttenuationRunning that6 = (InstrumentSettings.StateElement.AutoAttenuationRunning)that;
                    return _this6.item == that6.item;
                }
            case 5:
                {
                    InstrumentSettings.StateElement.AttenuationLevel _this7 = (InstrumentSettings.StateElement.AttenuationLevel)_this;
                    InstrumentSettings.StateElement.AttenuationLevel that7 = (InstrumentSettings.StateElement.AttenuationLevel)that;
                    // Double ==: 0.0 equals -0.0, and NaN equals nothing, not even NaN.
                    return _this7.item == that7.item;
                }
            case 6:
                {
                    InstrumentSettings.StateElement.LaserEnabled _this8 = (InstrumentSettings.StateElement.LaserEnabled)_this;
                    InstrumentSettings.StateElement.LaserEnabled that8 = (InstrumentSettings.StateElement.LaserEnabled)that;
                    // Reads _enabled, matching the field used for this case by the ordering and
                    // hash.
                    return _this8._enabled == that8._enabled;
                }
            case 7:
                {
                    InstrumentSettings.StateElement.LaserPower _this9 = (InstrumentSettings.StateElement.LaserPower)_this;
                    InstrumentSettings.StateElement.LaserPower that9 = (InstrumentSettings.StateElement.LaserPower)that;
                    // Double == with the same 0.0, -0.0 and NaN behaviour as AttenuationLevel.
                    return _this9.item == that9.item;
                }
            case 8:
                {
                    InstrumentSettings.StateElement.LaserDither _this10 = (InstrumentSettings.StateElement.LaserDither)_this;
                    InstrumentSettings.StateElement.LaserDither that10 = (InstrumentSettings.StateElement.LaserDither)that;
                    // Reads _enabled, as LaserEnabled does.
                    return _this10._enabled == that10._enabled;
                }
            case 9:
                {
                    InstrumentSettings.StateElement.TemperatureTarget _this11 = (InstrumentSettings.StateElement.TemperatureTarget)_this;
                    InstrumentSettings.StateElement.TemperatureTarget that11 = (InstrumentSettings.StateElement.TemperatureTarget)that;
                    // Double ==, so a NaN target never compares equal.
                    return _this11.item == that11.item;
                }
            case 10:
                {
                    InstrumentSettings.StateElement.TemperatureTargetWithRampRate _this12 = (InstrumentSettings.StateElement.TemperatureTargetWithRampRate)_this;
                    InstrumentSettings.StateElement.TemperatureTargetWithRampRate that12 = (InstrumentSettings.StateElement.TemperatureTargetWithRampRate)that;
                    // item1 is checked first, and a mismatch returns false without reading item2;
                    // (20, 1) and (20, 2) pass this test and then fail on item2.
                    if (!(_this12.item1 == that12.item1))
                    {
                        return false;
                    }

                    // Both fields must match with ==, so a NaN in either field makes the result
                    // false.
                    return _this12.item2 == that12.item2;
                }
            case 11:
                {
                    InstrumentSettings.StateElement.TemperatureLocked _this13 = (InstrumentSettings.StateElement.TemperatureLocked)_this;
                    InstrumentSettings.StateElement.TemperatureLocked that13 = (InstrumentSettings.StateElement.TemperatureLocked)that;
                    return _this13.item == that13.item;
                }
            case 12:
                {
                    InstrumentSettings.StateElement.DlsIntegrationTime _this14 = (InstrumentSettings.StateElement.DlsIntegrationTime)_this;
                    InstrumentSettings.StateElement.DlsIntegrationTime that14 = (InstrumentSettings.StateElement.DlsIntegrationTime)that;
                    // Double ==, as for the other double cases.
                    return _this14.item == that14.item;
                }
            case 13:
                {
                    InstrumentSettings.StateElement.OpticalFiberExternal opticalFiberExternal = (InstrumentSettings.StateElement.OpticalFiberExternal)_this;
                    InstrumentSettings.StateElement.OpticalFiberExternal opticalFiberExternal2 = (InstrumentSettings.StateElement.OpticalFiberExternal)that;
                    // Plain bool equality, as for the other boolean cases.
                    return opticalFiberExternal.item == opticalFiberExternal2.item;
                }
            case 14:
                {
                    InstrumentSettings.StateElement.AlarmOutPolarity alarmOutPolarity = (InstrumentSettings.StateElement.AlarmOutPolarity)_this;
                    InstrumentSettings.StateElement.AlarmOutPolarity alarmOutPolarity2 = (InstrumentSettings.StateElement.AlarmOutPolarity)that;
                    // Plain bool equality; comp plays no part.
                    return alarmOutPolarity.item == alarmOutPolarity2.item;
                }
            case 15:
                {
                    InstrumentSettings.StateElement.ConstantCurrentMode constantCurrentMode = (InstrumentSettings.StateElement.ConstantCurrentMode)_this;
                    InstrumentSettings.StateElement.ConstantCurrentMode constantCurrentMode2 = (InstrumentSettings.StateElement.ConstantCurrentMode)that;
                    // Plain bool equality; comp plays no part.
                    return constantCurrentMode.item == constantCurrentMode2.item;
                }
            case 16:
                {
                    InstrumentSettings.StateElement.DlsAngleState dlsAngleState = (InstrumentSettings.StateElement.DlsAngleState)_this;
                    InstrumentSettings.StateElement.DlsAngleState dlsAngleState2 = (InstrumentSettings.StateElement.DlsAngleState)that;
                    DlsAngle item3 = dlsAngleState.item;
                    DlsAngle item4 = dlsAngleState2.item;
                    // Uses DlsAngle's own Equals with comp, matching the comparer-aware hash used
                    // for this case.
                    return item3.Equals((object)item4, comp);
                }
            case 17:
                {
                    InstrumentSettings.StateElement.PressurizationState pressurizationState = (InstrumentSettings.StateElement.PressurizationState)_this;
                    InstrumentSettings.StateElement.PressurizationState pressurizationState2 = (InstrumentSettings.StateElement.PressurizationState)that;
                    PressureState item5 = pressurizationState.item;
                    PressureState item6 = pressurizationState2.item;
                    // Uses PressureState's own Equals with comp passed through.
                    return item5.Equals((object)item6, comp);
                }
            case 18:
                {
                    InstrumentSettings.StateElement.Cuvette cuvette = (InstrumentSettings.StateElement.Cuvette)_this;
                    InstrumentSettings.StateElement.Cuvette cuvette2 = (InstrumentSettings.StateElement.Cuvette)that;
                    CuvetteId item7 = cuvette.item;
                    CuvetteId item8 = cuvette2.item;
                    // Uses the CuvetteId payload's own Equals with comp passed through.
                    return item7.Equals((object)item8, comp);
                }
            case 19:
                {
                    InstrumentSettings.StateElement.PressureLocked pressureLocked = (InstrumentSettings.StateElement.PressureLocked)_this;
                    InstrumentSettings.StateElement.PressureLocked pressureLocked2 = (InstrumentSettings.StateElement.PressureLocked)that;
                    // Plain bool equality, as for the other boolean cases.
                    return pressureLocked.item == pressureLocked2.item;
                }
            case 20:
                {
                    InstrumentSettings.StateElement.ElsDetectorSaturated elsDetectorSaturated = (InstrumentSettings.StateElement.ElsDetectorSaturated)_this;
                    InstrumentSettings.StateElement.ElsDetectorSaturated elsDetectorSaturated2 = (InstrumentSettings.StateElement.ElsDetectorSaturated)that;
                    // Plain bool equality; comp plays no part.
                    return elsDetectorSaturated.item == elsDetectorSaturated2.item;
                }
            case 21:
                {
                    InstrumentSettings.StateElement.StageMoving stageMoving = (InstrumentSettings.StateElement.StageMoving)_this;
                    InstrumentSettings.StateElement.StageMoving stageMoving2 = (InstrumentSettings.StateElement.StageMoving)that;
                    // Plain bool equality; comp plays no part.
                    return stageMoving.item == stageMoving2.item;
                }
            case 22:
                {
                    InstrumentSettings.StateElement.WellCount _this24 = (InstrumentSettings.StateElement.WellCount)_this;
                    InstrumentSettings.StateElement.WellCount that24 = (InstrumentSettings.StateElement.WellCount)that;
                    WellCount item9 = _this24.item;
                    WellCount item10 = that24.item;
                    // Uses WellCount's own Equals with comp passed through.
                    return item9.Equals((object)item10, comp);
                }
            // Listed last here, but as in the other two methods, tag 0 and any unlisted tag are
            // handled as DoorClosed.
            case 0:
            default:
                {
                    InstrumentSettings.StateElement.DoorClosed _this2 = (InstrumentSettings.StateElement.DoorClosed)_this;
                    InstrumentSettings.StateElement.DoorClosed that2 = (InstrumentSettings.StateElement.DoorClosed)that;
                    return _this2.item == that2.item;
                }
        }
    }
}
