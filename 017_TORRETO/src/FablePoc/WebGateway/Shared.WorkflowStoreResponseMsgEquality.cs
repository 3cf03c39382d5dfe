/*
 * Gives the message type structural equality, hash codes and ordering over the twelve numbered
 * cases its switches handle, and declares three of its case subclasses. Every operation first
 * reads the case tag of both sides. Differing tags settle the result at once: not equal, or
 * ordered by tag number. Matching tags cast both sides to the same subclass and pass the single
 * item that case carries to that item's own comparison, equality or hash. The object overloads of
 * Equals and GetHashCode route to the typed Equals and to the comparer-based hash, so equal values
 * hash alike. Each subclass fixes its tag through the base constructor.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class WorkflowStoreResponseMsg : IEquatable<WorkflowStoreResponseMsg>, IStructuralEquatable, IComparable<WorkflowStoreResponseMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders two messages first by case tag and then, within the same case, by the carried
            /// item using the supplied comparer. The result is negative, zero or positive, not
            /// limited to -1, 0 and 1. obj is cast directly rather than with as, so a non-null obj
            /// of another type throws InvalidCastException instead of returning a value.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WorkflowStoreResponseMsg workflowStoreResponseMsg = (WorkflowStoreResponseMsg)obj;
                // In this null branch a non-null obj gives -1 and a null obj gives 0, so null
                // sorts before every message.
                if (this == null)
                {
                    if ((WorkflowStoreResponseMsg)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
                // A null obj against a non-null this returns 1, which matches the -1 above so the
                // ordering stays symmetric.
                if ((WorkflowStoreResponseMsg)obj == null)
                {
                    return 1;
                }
                // Both tags are read before any cast, because the casts in the switch are valid
                // only when the two sides are the same case.
                int num = _tag;
                int tag = workflowStoreResponseMsg._tag;
                // When the tags match, the switch decides the result from the items alone, and the
                // tags never appear in it.
                if (num == tag)
                {
                    // Case 0 shares its body with default, so a tag outside 1 to 11 is handled as
                    // a Cuvettes value and its cast would throw if the object is some other
                    // subclass.
                    switch (Tag)
                    {
                        case 0:
                        default:
                            {
                                Cuvettes cuvettes = (Cuvettes)this;
                                Cuvettes cuvettes2 = (Cuvettes)(object)workflowStoreResponseMsg;
                                FSharpList<Cuvette> item = cuvettes.item;
                                FSharpList<Cuvette> item2 = cuvettes2.item;
                                // The lists are compared element by element with comp; the first
                                // element that differs decides, and a shorter list that is a
                                // prefix of the other is treated as smaller under F# list
                                // comparison.
                                return item.CompareTo(item2, comp);
                            }
                        case 1:
                            {
                                Solvents solvents = (Solvents)this;
                                Solvents solvents2 = (Solvents)(object)workflowStoreResponseMsg;
                                FSharpList<Solvent> item3 = solvents.item;
                                FSharpList<Solvent> item4 = solvents2.item;
                                return item3.CompareTo(item4, comp);
                            }
                        case 2:
                            {
                                LeakCheck leakCheck = (LeakCheck)this;
                                LeakCheck leakCheck2 = (LeakCheck)(object)workflowStoreResponseMsg;
                                LeakCheckResultData item5 = leakCheck.item;
                                LeakCheckResultData item6 = leakCheck2.item;
                                return item5.CompareTo(item6, comp);
                            }
                        case 3:
                            {
                                DynamicsCuvettes dynamicsCuvettes = (DynamicsCuvettes)this;
                                DynamicsCuvettes dynamicsCuvettes2 = (DynamicsCuvettes)(object)workflowStoreResponseMsg;
                                FSharpList<string> item7 = dynamicsCuvettes.item;
                                FSharpList<string> item8 = dynamicsCuvettes2.item;
                                return item7.CompareTo(item8, comp);
                            }
                        case 4:
                            {
                                CuvetteCalibrationState cuvetteCalibrationState = (CuvetteCalibrationState)this;
                                CuvetteCalibrationState cuvetteCalibrationState2 = (CuvetteCalibrationState)(object)workflowStoreResponseMsg;
                                CalibrationState item9 = cuvetteCalibrationState.item;
                                CalibrationState item10 = cuvetteCalibrationState2.item;
                                return item9.CompareTo(item10, comp);
                            }
                        case 5:
                            {
                                LeakCheckState leakCheckState = (LeakCheckState)this;
                                LeakCheckState leakCheckState2 = (LeakCheckState)(object)workflowStoreResponseMsg;
                                Shared.LeakCheckState item11 = leakCheckState.item;
                                Shared.LeakCheckState item12 = leakCheckState2.item;
                                return item11.CompareTo(item12, comp);
                            }
                        case 6:
                            {
                                ConductivityState conductivityState = (ConductivityState)this;
                                ConductivityState conductivityState2 = (ConductivityState)(object)workflowStoreResponseMsg;
                                Shared.ConductivityState item13 = conductivityState.item;
                                Shared.ConductivityState item14 = conductivityState2.item;
                                return item13.CompareTo(item14, comp);
                            }
                        case 7:
                            {
                                PlateQuickMeasurementState plateQuickMeasurementState = (PlateQuickMeasurementState)this;
                                PlateQuickMeasurementState plateQuickMeasurementState2 = (PlateQuickMeasurementState)(object)workflowStoreResponseMsg;
                                Shared.PlateQuickMeasurementState item15 = plateQuickMeasurementState.item;
                                Shared.PlateQuickMeasurementState item16 = plateQuickMeasurementState2.item;
                                return item15.CompareTo(item16, comp);
                            }
                        case 8:
                            {
                                ColorStoreUpdate colorStoreUpdate = (ColorStoreUpdate)this;
                                ColorStoreUpdate colorStoreUpdate2 = (ColorStoreUpdate)(object)workflowStoreResponseMsg;
                                ColorStore item17 = colorStoreUpdate.item;
                                ColorStore item18 = colorStoreUpdate2.item;
                                return item17.CompareTo(item18, comp);
                            }
                        case 9:
                            {
                                LastLoadedExperiment lastLoadedExperiment = (LastLoadedExperiment)this;
                                LastLoadedExperiment lastLoadedExperiment2 = (LastLoadedExperiment)(object)workflowStoreResponseMsg;
                                Preset item19 = lastLoadedExperiment.item;
                                Preset item20 = lastLoadedExperiment2.item;
                                return item19.CompareTo(item20, comp);
                            }
                        case 10:
                            {
                                ImportingPlateTemplate importingPlateTemplate = (ImportingPlateTemplate)this;
                                ImportingPlateTemplate importingPlateTemplate2 = (ImportingPlateTemplate)(object)workflowStoreResponseMsg;
                                // This item is passed through F#'s generic comparison with comp
                                // rather than a typed CompareTo call, which lets comp decide how
                                // the values are ordered.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, importingPlateTemplate.item, importingPlateTemplate2.item);
                            }
                        case 11:
                            {
                                N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate = (N2PurgeAlwaysOnUpdate)this;
                                N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate2 = (N2PurgeAlwaysOnUpdate)(object)workflowStoreResponseMsg;
                                bool item21 = n2PurgeAlwaysOnUpdate.item;
                                bool item22 = n2PurgeAlwaysOnUpdate2.item;
                                // Booleans become 0 or 1 and are subtracted, so false sorts before
                                // true; for example true against false gives 1 - 0 = 1, and equal
                                // flags give 0.
                                return (item21 ? 1 : 0) - (item22 ? 1 : 0);
                            }
                    }
                }
                // When the tags differ, their difference is the result, so earlier cases sort
                // first; for example a LeakCheck (tag 2) against a LeakCheckState (tag 5) gives 2
                // - 5 = -3. Tags are small, so the subtraction cannot overflow.
                return num - tag;
            }

            /// <summary>
            /// Builds a hash from the case tag and the item's hash under comp, so two messages that
            /// the matching Equals finds equal get the same value. Unlike CompareTo, a null this
            /// returns 0 here rather than throwing.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    // num first holds the tag and is then mixed with the item hash in one step:
                    // the sum of the item hash, tag shifted left by 6 and tag shifted right by 2,
                    // plus a fixed constant. int arithmetic here wraps on overflow in the default
                    // unchecked context.
                    int num = 0;
                    switch (Tag)
                    {
                        case 0:
                        default:
                            {
                                Cuvettes cuvettes = (Cuvettes)this;
                                num = 0;
                                // For tag 0 both shifts give 0, so the result is just the constant
                                // plus the list's hash.
                                num = -1640531527 + (cuvettes.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 1:
                            {
                                Solvents solvents = (Solvents)this;
                                num = 1;
                                num = -1640531527 + (solvents.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 2:
                            {
                                LeakCheck leakCheck = (LeakCheck)this;
                                num = 2;
                                num = -1640531527 + (leakCheck.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 3:
                            {
                                DynamicsCuvettes dynamicsCuvettes = (DynamicsCuvettes)this;
                                num = 3;
                                // Worked example for tag 3: 3 << 6 is 192 and 3 >> 2 is 0, so the
                                // result is the constant plus the list hash plus 192.
                                num = -1640531527 + (dynamicsCuvettes.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 4:
                            {
                                CuvetteCalibrationState cuvetteCalibrationState = (CuvetteCalibrationState)this;
                                num = 4;
                                num = -1640531527 + (cuvetteCalibrationState.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 5:
                            {
                                LeakCheckState leakCheckState = (LeakCheckState)this;
                                num = 5;
                                num = -1640531527 + (leakCheckState.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 6:
                            {
                                ConductivityState conductivityState = (ConductivityState)this;
                                num = 6;
                                num = -1640531527 + (conductivityState.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 7:
                            {
                                PlateQuickMeasurementState plateQuickMeasurementState = (PlateQuickMeasurementState)this;
                                num = 7;
                                num = -1640531527 + (plateQuickMeasurementState.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 8:
                            {
                                ColorStoreUpdate colorStoreUpdate = (ColorStoreUpdate)this;
                                num = 8;
                                num = -1640531527 + (colorStoreUpdate.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 9:
                            {
                                LastLoadedExperiment lastLoadedExperiment = (LastLoadedExperiment)this;
                                num = 9;
                                num = -1640531527 + (lastLoadedExperiment.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 10:
                            {
                                ImportingPlateTemplate importingPlateTemplate = (ImportingPlateTemplate)this;
                                num = 10;
                                // The item is hashed through F#'s generic hash with comp, matching
                                // the generic equality used for this case in Equals, so equal
                                // items hash alike.
                                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, importingPlateTemplate.item) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                        case 11:
                            {
                                N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate = (N2PurgeAlwaysOnUpdate)this;
                                num = 11;
                                // The flag adds 0 or 1, and tag 11 adds 11 << 6 = 704 plus 11 >> 2
                                // = 2; for true the result is the constant plus 1 plus 706.
                                num = -1640531527 + ((n2PurgeAlwaysOnUpdate.item ? 1 : 0) + ((num << 6) + (num >> 2)));
                                return num;
                            }
                    }
                }
                // A null this hashes to 0.
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer so that the hash agrees with the typed Equals,
            /// which the object Equals override below calls.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality that hands comp down to each item, so a caller's comparer also
            /// decides how nested lists and records are matched.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    // The as cast turns an obj of another type, or null, into null, so such input
                    // returns false below rather than throwing.
                    WorkflowStoreResponseMsg workflowStoreResponseMsg = obj as WorkflowStoreResponseMsg;
                    if (workflowStoreResponseMsg != null)
                    {
                        int num = _tag;
                        int tag = workflowStoreResponseMsg._tag;
                        // Values with different tags are never equal, whatever their items hold.
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                default:
                                    {
                                        Cuvettes cuvettes = (Cuvettes)this;
                                        Cuvettes cuvettes2 = (Cuvettes)(object)workflowStoreResponseMsg;
                                        FSharpList<Cuvette> item = cuvettes.item;
                                        FSharpList<Cuvette> item2 = cuvettes2.item;
                                        // List equality compares lengths and elements in order
                                        // through comp, so equal elements in a different order are
                                        // not equal.
                                        return item.Equals(item2, comp);
                                    }
                                case 1:
                                    {
                                        Solvents solvents = (Solvents)this;
                                        Solvents solvents2 = (Solvents)(object)workflowStoreResponseMsg;
                                        FSharpList<Solvent> item3 = solvents.item;
                                        FSharpList<Solvent> item4 = solvents2.item;
                                        return item3.Equals(item4, comp);
                                    }
                                case 2:
                                    {
                                        LeakCheck leakCheck = (LeakCheck)this;
                                        LeakCheck leakCheck2 = (LeakCheck)(object)workflowStoreResponseMsg;
                                        LeakCheckResultData item5 = leakCheck.item;
                                        LeakCheckResultData item6 = leakCheck2.item;
                                        return item5.Equals(item6, comp);
                                    }
                                case 3:
                                    {
                                        DynamicsCuvettes dynamicsCuvettes = (DynamicsCuvettes)this;
                                        DynamicsCuvettes dynamicsCuvettes2 = (DynamicsCuvettes)(object)workflowStoreResponseMsg;
                                        FSharpList<string> item7 = dynamicsCuvettes.item;
                                        FSharpList<string> item8 = dynamicsCuvettes2.item;
                                        return item7.Equals(item8, comp);
                                    }
                                case 4:
                                    {
                                        CuvetteCalibrationState cuvetteCalibrationState = (CuvetteCalibrationState)this;
                                        CuvetteCalibrationState cuvetteCalibrationState2 = (CuvetteCalibrationState)(object)workflowStoreResponseMsg;
                                        CalibrationState item9 = cuvetteCalibrationState.item;
                                        CalibrationState item10 = cuvetteCalibrationState2.item;
                                        return item9.Equals(item10, comp);
                                    }
                                case 5:
                                    {
                                        LeakCheckState leakCheckState = (LeakCheckState)this;
                                        LeakCheckState leakCheckState2 = (LeakCheckState)(object)workflowStoreResponseMsg;
                                        Shared.LeakCheckState item11 = leakCheckState.item;
                                        Shared.LeakCheckState item12 = leakCheckState2.item;
                                        return item11.Equals(item12, comp);
                                    }
                                case 6:
                                    {
                                        ConductivityState conductivityState = (ConductivityState)this;
                                        ConductivityState conductivityState2 = (ConductivityState)(object)workflowStoreResponseMsg;
                                        Shared.ConductivityState item13 = conductivityState.item;
                                        Shared.ConductivityState item14 = conductivityState2.item;
                                        return item13.Equals(item14, comp);
                                    }
                                case 7:
                                    {
                                        PlateQuickMeasurementState plateQuickMeasurementState = (PlateQuickMeasurementState)this;
                                        PlateQuickMeasurementState plateQuickMeasurementState2 = (PlateQuickMeasurementState)(object)workflowStoreResponseMsg;
                                        Shared.PlateQuickMeasurementState item15 = plateQuickMeasurementState.item;
                                        Shared.PlateQuickMeasurementState item16 = plateQuickMeasurementState2.item;
                                        return item15.Equals(item16, comp);
                                    }
                                case 8:
                                    {
                                        ColorStoreUpdate colorStoreUpdate = (ColorStoreUpdate)this;
                                        ColorStoreUpdate colorStoreUpdate2 = (ColorStoreUpdate)(object)workflowStoreResponseMsg;
                                        ColorStore item17 = colorStoreUpdate.item;
                                        ColorStore item18 = colorStoreUpdate2.item;
                                        return item17.Equals(item18, comp);
                                    }
                                case 9:
                                    {
                                        LastLoadedExperiment lastLoadedExperiment = (LastLoadedExperiment)this;
                                        LastLoadedExperiment lastLoadedExperiment2 = (LastLoadedExperiment)(object)workflowStoreResponseMsg;
                                        Preset item19 = lastLoadedExperiment.item;
                                        Preset item20 = lastLoadedExperiment2.item;
                                        return item19.Equals(item20, comp);
                                    }
                                case 10:
                                    {
                                        ImportingPlateTemplate importingPlateTemplate = (ImportingPlateTemplate)this;
                                        ImportingPlateTemplate importingPlateTemplate2 = (ImportingPlateTemplate)(object)workflowStoreResponseMsg;
                                        // Uses F#'s generic equality with comp for this item, the
                                        // counterpart of the generic hash in GetHashCode.
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, importingPlateTemplate.item, importingPlateTemplate2.item);
                                    }
                                case 11:
                                    {
                                        N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate = (N2PurgeAlwaysOnUpdate)this;
                                        N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate2 = (N2PurgeAlwaysOnUpdate)(object)workflowStoreResponseMsg;
                                        // Flags are equal only when both are true or both are
                                        // false.
                                        return n2PurgeAlwaysOnUpdate.item == n2PurgeAlwaysOnUpdate2.item;
                                    }
                            }
                        }
                        return false;
                    }
                    return false;
                }
                // When this is null, the result is true only if obj is also null.
                return obj == null;
            }

            /// <summary>
            /// Typed equality used by the object override; it checks tags in the same way but
            /// compares items with their parameterless Equals or with F#'s generic equality,
            /// without any outside comparer.
            /// </summary>
            public bool Equals(WorkflowStoreResponseMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int tag = obj._tag;
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 0:
                                default:
                                    {
                                        Cuvettes cuvettes = (Cuvettes)this;
                                        Cuvettes cuvettes2 = (Cuvettes)(object)obj;
                                        // F#'s generic equality walks both lists and compares each
                                        // pair of elements with the same generic equality.
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(cuvettes.item, cuvettes2.item);
                                    }
                                case 1:
                                    {
                                        Solvents solvents = (Solvents)this;
                                        Solvents solvents2 = (Solvents)(object)obj;
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(solvents.item, solvents2.item);
                                    }
                                case 2:
                                    {
                                        LeakCheck leakCheck = (LeakCheck)this;
                                        LeakCheck leakCheck2 = (LeakCheck)(object)obj;
                                        // Uses the item's own typed Equals, so the record's fields
                                        // decide the result.
                                        return leakCheck.item.Equals(leakCheck2.item);
                                    }
                                case 3:
                                    {
                                        DynamicsCuvettes dynamicsCuvettes = (DynamicsCuvettes)this;
                                        DynamicsCuvettes dynamicsCuvettes2 = (DynamicsCuvettes)(object)obj;
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dynamicsCuvettes.item, dynamicsCuvettes2.item);
                                    }
                                case 4:
                                    {
                                        CuvetteCalibrationState cuvetteCalibrationState = (CuvetteCalibrationState)this;
                                        CuvetteCalibrationState cuvetteCalibrationState2 = (CuvetteCalibrationState)(object)obj;
                                        return cuvetteCalibrationState.item.Equals(cuvetteCalibrationState2.item);
                                    }
                                case 5:
                                    {
                                        LeakCheckState leakCheckState = (LeakCheckState)this;
                                        LeakCheckState leakCheckState2 = (LeakCheckState)(object)obj;
                                        return leakCheckState.item.Equals(leakCheckState2.item);
                                    }
                                case 6:
                                    {
                                        ConductivityState conductivityState = (ConductivityState)this;
                                        ConductivityState conductivityState2 = (ConductivityState)(object)obj;
                                        return conductivityState.item.Equals(conductivityState2.item);
                                    }
                                case 7:
                                    {
                                        PlateQuickMeasurementState plateQuickMeasurementState = (PlateQuickMeasurementState)this;
                                        PlateQuickMeasurementState plateQuickMeasurementState2 = (PlateQuickMeasurementState)(object)obj;
                                        return plateQuickMeasurementState.item.Equals(plateQuickMeasurementState2.item);
                                    }
                                case 8:
                                    {
                                        ColorStoreUpdate colorStoreUpdate = (ColorStoreUpdate)this;
                                        ColorStoreUpdate colorStoreUpdate2 = (ColorStoreUpdate)(object)obj;
                                        return colorStoreUpdate.item.Equals(colorStoreUpdate2.item);
                                    }
                                case 9:
                                    {
                                        LastLoadedExperiment lastLoadedExperiment = (LastLoadedExperiment)this;
                                        LastLoadedExperiment lastLoadedExperiment2 = (LastLoadedExperiment)(object)obj;
                                        return lastLoadedExperiment.item.Equals(lastLoadedExperiment2.item);
                                    }
                                case 10:
                                    {
                                        ImportingPlateTemplate importingPlateTemplate = (ImportingPlateTemplate)this;
                                        ImportingPlateTemplate importingPlateTemplate2 = (ImportingPlateTemplate)(object)obj;
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(importingPlateTemplate.item, importingPlateTemplate2.item);
                                    }
                                case 11:
                                    {
                                        N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate = (N2PurgeAlwaysOnUpdate)this;
                                        N2PurgeAlwaysOnUpdate n2PurgeAlwaysOnUpdate2 = (N2PurgeAlwaysOnUpdate)(object)obj;
                                        return n2PurgeAlwaysOnUpdate.item == n2PurgeAlwaysOnUpdate2.item;
                                    }
                            }
                        }
                        // A tag mismatch gives false even when the two items would be equal on
                        // their own.
                        return false;
                    }
                    // A null argument is never equal to a non-null message.
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Any argument that is not this message type, null included, gives false before the
            /// typed Equals is reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WorkflowStoreResponseMsg workflowStoreResponseMsg = obj as WorkflowStoreResponseMsg;
                if (workflowStoreResponseMsg != null)
                {
                    return Equals(workflowStoreResponseMsg);
                }
                return false;
            }

            /// <summary>
            /// A case subclass carrying a list of Cuvette values; the debugger shows it through the
            /// proxy type and __DebugDisplay instead of its raw field.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(CuvettesDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Cuvettes : WorkflowStoreResponseMsg
            {
                /// <summary>
                /// Hidden from the debugger view because the Item property exposes the same value.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Cuvette> item;

                /// <summary>
                /// Passing 0 to the base sets the tag that the Cuvettes branches of the switches
                /// above match; changing it would send this case to another branch.
                /// </summary>
                [DebuggerNonUserCode]
                internal Cuvettes(FSharpList<Cuvette> item)
                    : base(0)
                {
                    // The list is stored as given and is never copied or checked for null.
                    this.item = item;
                }

                /// <summary>
                /// The mapping attribute marks this property as field 0 of case 0 so F# tooling and
                /// reflection can find the case's contents.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Cuvette> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Returns the same list the constructor received; the readonly field keeps
                        // it fixed for the object's lifetime.
                        return item;
                    }
                }
            }

            /// <summary>
            /// A case subclass carrying a list of Solvent values, built like Cuvettes but with tag
            /// 1.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(SolventsDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Solvents : WorkflowStoreResponseMsg
            {
                /// <summary>
                /// Hidden from the debugger because Item exposes the same list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpList<Solvent> item;

                /// <summary>
                /// Tag 1 selects the Solvents branches in CompareTo, GetHashCode and both Equals
                /// methods.
                /// </summary>
                [DebuggerNonUserCode]
                internal Solvents(FSharpList<Solvent> item)
                    : base(1)
                {
                    this.item = item;
                }

                /// <summary>
                /// Marks this property as field 0 of case 1, matching the tag the constructor
                /// passes to the base.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public FSharpList<Solvent> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Hands back the stored list; it cannot change after construction because
                        // the field is readonly.
                        return item;
                    }
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(LeakCheckDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public partial class LeakCheck : WorkflowStoreResponseMsg
            {
                /// <summary>
                /// Holds the result record that this case's branches compare, hash and test for
                /// equality.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly LeakCheckResultData item;

                /// <summary>
                /// Tag 2 routes this case to the LeakCheck branches, which use the record's own
                /// CompareTo, GetHashCode and Equals.
                /// </summary>
                [DebuggerNonUserCode]
                internal LeakCheck(LeakCheckResultData item)
                    : base(2)
                {
                    // The record is stored as received; equality and ordering of this message then
                    // depend entirely on it.
                    this.item = item;
                }
            }
        }
    }
}
