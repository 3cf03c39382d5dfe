/*
 * Defines the cases of WorkflowStoreRequestMsg that carry data, plus the equality used to compare
 * two messages. Each case is a nested subclass. Its internal constructor stores readonly fields
 * and passes a fixed integer tag to the base class. Equals compares the two tags first; when they
 * match, it casts both sides to the case that tag names and compares that case's fields.
 * Equals(object) hands off to the typed overload, so both give the same answer. The nested proxy
 * classes wrap a case instance and show its fields to the debugger as properties, while the fields
 * themselves stay hidden.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public partial class WorkflowStoreRequestMsg :
            IEquatable<WorkflowStoreRequestMsg>,
            IStructuralEquatable,
            IComparable<WorkflowStoreRequestMsg>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Works as a two-stage test: differing tags return false before any cast, so a cast in
            /// the switch runs only when both sides are the same case. Example: RemoveSolvent(7)
            /// against RemoveSolvent(7) gives tags 3 and 3, then ids 7 and 7, so true.
            /// RemoveSolvent(7) against RemoveCuvette(7) gives tags 3 and 15 and returns false,
            /// even though both ids are 7.
            /// </summary>
            public bool Equals(WorkflowStoreRequestMsg obj)
            {
                // When this is null, control drops to the last line, which reports equality only
                // if obj is null as well.
                if (this != null)
                {
                    // A non-null message is never equal to null, including the null that
                    // Equals(object) passes for an object of another type.
                    if (obj != null)
                    {
                        // Tag values are the constants that each case constructor passes to base,
                        // for example 0 for StartCollection and 17 for UpdateUserParameters.
                        var num = _tag;
                        var num2 = obj._tag;
                        if (num == num2)
                        {
                            // Each case label must match the number its constructor passes to
                            // base. If a label named the wrong tag, the explicit cast below would
                            // target the wrong subclass and throw InvalidCastException.
                            switch (Tag)
                            {
                                case 0:
                                {
                                    var newCollection = (StartCollection)this;
                                    var newCollection2 = (StartCollection)obj;
                                    // Both fields must match. userParameters is checked first, and
                                    // workflow is compared only if that check passes. Fields on
                                    // this side are dereferenced, so they are expected to be
                                    // non-null.
                                    if (newCollection._userParameters.Equals(newCollection2._userParameters))
                                    {
                                        return newCollection._workflow.Equals(newCollection2._workflow);
                                    }
                                    return false;
                                }
                                case 2:
                                {
                                    var saveSolvent = (SaveSolvent)this;
                                    var saveSolvent2 = (SaveSolvent)obj;
                                    // Delegates to the payload's own Equals, so the result is only
                                    // as structural as NewSolvent's equality.
                                    return saveSolvent.item.Equals(saveSolvent2.item);
                                }
                                case 3:
                                {
                                    var removeSolvent = (RemoveSolvent)this;
                                    var removeSolvent2 = (RemoveSolvent)obj;
                                    // Ids are plain ints, so == compares values directly and needs
                                    // no null handling.
                                    return removeSolvent._solventId == removeSolvent2._solventId;
                                }
                                case 5:
                                {
                                    var calibrateCuvette = (CalibrateCuvette)this;
                                    var calibrateCuvette2 = (CalibrateCuvette)obj;
                                    return calibrateCuvette._cuvPs.Equals(calibrateCuvette2._cuvPs);
                                }
                                case 8:
                                {
                                    var performPlateQuickMeasurement = (PerformPlateQuickMeasurement)this;
                                    var performPlateQuickMeasurement2 = (PerformPlateQuickMeasurement)obj;
                                    return performPlateQuickMeasurement.item.Equals(performPlateQuickMeasurement2.item);
                                }
                                case 13:
                                {
                                    var newCuvette = (NewCuvette)this;
                                    var newCuvette2 = (NewCuvette)obj;
                                    var x = newCuvette.item;
                                    var y = newCuvette2.item;
                                    // Unlike the other cases, this item is not compared through
                                    // its own Equals. It goes through FSharp.Core's generic
                                    // equality with equivalence-relation semantics, under which a
                                    // floating NaN counts as equal to itself.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<agt<CuvetteVolume, string, FSharpOption<string>>>(x, y);
                                }
                                case 14:
                                {
                                    var updateCuvette = (UpdateCuvette)this;
                                    var updateCuvette2 = (UpdateCuvette)obj;
                                    // The whole Cuvette payload is compared, not just an id as in
                                    // the RemoveCuvette case.
                                    return updateCuvette._cuvette.Equals(updateCuvette2._cuvette);
                                }
                                case 15:
                                {
                                    var removeCuvette = (RemoveCuvette)this;
                                    var removeCuvette2 = (RemoveCuvette)obj;
                                    return removeCuvette._cuvetteId == removeCuvette2._cuvetteId;
                                }
                                case 16:
                                {
                                    var updateColorStore = (UpdateColorStore)this;
                                    var updateColorStore2 = (UpdateColorStore)obj;
                                    return updateColorStore.item.Equals(updateColorStore2.item);
                                }
                                case 17:
                                {
                                    var updateUserParameters = (UpdateUserParameters)this;
                                    var updateUserParameters2 = (UpdateUserParameters)obj;
                                    // Same two-field, short-circuit rule as StartCollection. The
                                    // two cases still never equal each other, because their tags
                                    // of 0 and 17 differ.
                                    if (updateUserParameters._userParameters.Equals(updateUserParameters2._userParameters))
                                    {
                                        return updateUserParameters._workflow.Equals(updateUserParameters2._workflow);
                                    }
                                    return false;
                                }
                            }

                            // Tags not listed in the switch compare no payload, so two messages
                            // with such a tag are equal whenever the tags match.
                            return true;
                        }

                        // Different cases are always unequal, whatever their payloads hold.
                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                // The as cast yields null for any object that is not a WorkflowStoreRequestMsg,
                // which the typed overload treats as unequal to a non-null message. The override
                // is sealed, so no case can define a different object equality.
                return Equals(obj as WorkflowStoreRequestMsg);
            }

            /// <summary>
            /// Case with tag 0, carrying user parameters together with a workflow. The debugger
            /// shows it through StartCollectionDebugTypeProxy, with a one-line summary taken from
            /// __DebugDisplay.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(StartCollectionDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class StartCollection : WorkflowStoreRequestMsg
            {
                
                
                /// <summary>
                /// The fields are readonly and hidden from the debugger's member list. The public
                /// properties and the proxy expose the same values, so each appears once.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly UserParameters _userParameters;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Workflow _workflow;
                
                /// <summary>
                /// The constructor is internal, so instances are built only inside this assembly.
                /// base(0) fixes the tag that Equals switches on.
                /// </summary>
                [DebuggerNonUserCode]
                internal StartCollection(UserParameters _userParameters, Workflow _workflow)
                    : base(0)
                {
                    this._userParameters = _userParameters;
                    this._workflow = _workflow;
                }
                /// <summary>
                /// CompilationMapping records this property as field 0 of case 0. The second
                /// argument must match the base tag, and the third gives the field's position, so
                /// workflow below is at 1.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    0,
                    0)]
                public UserParameters userParameters => _userParameters;
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    0,
                    1)]
                public Workflow workflow => _workflow;
            }
            /// <summary>
            /// Case with tag 2, carrying a single NewSolvent exposed as Item.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(SaveSolventDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class SaveSolvent : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly NewSolvent item;
                
                [DebuggerNonUserCode]
                internal SaveSolvent(NewSolvent item) : base(2)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public NewSolvent Item => item;
                
                
            }
            /// <summary>
            /// Case with tag 3, which identifies a solvent only by an int id. Equality therefore
            /// depends on that id alone.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (RemoveSolventDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RemoveSolvent : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly int _solventId;
                
                [DebuggerNonUserCode]
                internal RemoveSolvent(int _solventId) : base(3)
                {
                    this._solventId = _solventId;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,3,0)]
                public int solventId => _solventId;
                
                
            }
            /// <summary>
            /// Case with tag 5, carrying the cuvette calibration parameters as its single field.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (CalibrateCuvetteDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CalibrateCuvette : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly CuvetteCalParameters _cuvPs;
                
                [DebuggerNonUserCode]
                internal CalibrateCuvette(CuvetteCalParameters _cuvPs) : base(5)
                {
                    this._cuvPs = _cuvPs;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,5,0)]
                public CuvetteCalParameters cuvPs => _cuvPs;
                
                
            }
            /// <summary>
            /// Case with tag 8, carrying the plate quick-measurement user parameters as Item.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (PerformPlateQuickMeasurementDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class PerformPlateQuickMeasurement : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly PlateQuickMeasUserParameters item;
                
                [DebuggerNonUserCode]
                internal PerformPlateQuickMeasurement(PlateQuickMeasUserParameters item) : base(8)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,8,0)]
                public PlateQuickMeasUserParameters Item => item;
                
                
            }
            /// <summary>
            /// Case with tag 13, holding one agt value with three type arguments. Its equality uses
            /// the generic structural comparison shown in Equals.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (NewCuvetteDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class NewCuvette : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly agt<CuvetteVolume, string, FSharpOption<string>> item;
                
                [DebuggerNonUserCode]
                internal NewCuvette(agt<CuvetteVolume, string, FSharpOption<string>> item) : base(13)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,13,0)]
                public agt<CuvetteVolume, string, FSharpOption<string>> Item => item;
                
                
            }
            /// <summary>
            /// Case with tag 14, carrying a full Cuvette. Equality compares the entire object
            /// through Cuvette's Equals.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (UpdateCuvetteDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UpdateCuvette : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly Cuvette _cuvette;
                
                [DebuggerNonUserCode]
                internal UpdateCuvette(Cuvette _cuvette) : base(14)
                {
                    this._cuvette = _cuvette;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,14,0)]
                public Cuvette cuvette => _cuvette;
                
                
            }
            /// <summary>
            /// Case with tag 15, which identifies a cuvette by int id only. It mirrors
            /// RemoveSolvent, but its different tag keeps the two apart.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (RemoveCuvetteDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class RemoveCuvette : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly int _cuvetteId;
                
                [DebuggerNonUserCode]
                internal RemoveCuvette(int _cuvetteId) : base(15)
                {
                    this._cuvetteId = _cuvetteId;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,15,0)]
                public int cuvetteId => _cuvetteId;
            }
            /// <summary>
            /// Case with tag 16, carrying a ColorStore. Equality delegates to ColorStore's Equals.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (UpdateColorStoreDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UpdateColorStore : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly ColorStore item;
                
                [DebuggerNonUserCode]
                internal UpdateColorStore(ColorStore item) : base(16)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,16,0)]
                public ColorStore Item => item;
            }
            /// <summary>
            /// Case with tag 17, with the same field types as StartCollection. Because its tag
            /// differs, equal payloads under the two cases still compare unequal.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof (UpdateUserParametersDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UpdateUserParameters : WorkflowStoreRequestMsg
            {
                
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly UserParameters _userParameters;
                
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly Workflow _workflow;
                
                [DebuggerNonUserCode]
                internal UpdateUserParameters(UserParameters _userParameters, Workflow _workflow) : base(17)
                {
                    this._userParameters = _userParameters;
                    this._workflow = _workflow;
                }
                /// <summary>
                /// Mapped as field 0 of case 17; the workflow property below is field 1. The first
                /// number must stay in step with base(17).
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,17,0)]
                public UserParameters userParameters => _userParameters;
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field,17,1)]
                public Workflow workflow => _workflow;
            }
            
            
            /// <summary>
            /// Stands in for StartCollection in the debugger. The debugger builds one around the
            /// inspected instance and lists its public properties instead of the case's hidden
            /// fields.
            /// </summary>
            [SpecialName]
            internal class StartCollectionDebugTypeProxy
            {
                /// <summary>
                /// Hidden so the debugger shows only the re-exposed properties, not the wrapper
                /// field itself.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal StartCollection _obj;
                
                /// <summary>
                /// The debugger passes in the instance being inspected. The proxy keeps the
                /// reference and reads the internal fields on demand, so it always reflects the
                /// live values.
                /// </summary>
                [DebuggerNonUserCode]
                public StartCollectionDebugTypeProxy(StartCollection obj)
                {
                    _obj = obj;
                }
                /// <summary>
                /// Carries the same mapping numbers as the case's own property, so both views agree
                /// on field order.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    0,
                    0)]
                public UserParameters userParameters => _obj._userParameters;
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    0,
                    1)]
                public Workflow workflow => _obj._workflow;
            }
            /// <summary>
            /// Debugger view for SaveSolvent that reads the item field directly.
            /// </summary>
            [SpecialName]
            internal class SaveSolventDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SaveSolvent _obj;
                
                [DebuggerNonUserCode]
                public SaveSolventDebugTypeProxy(SaveSolvent obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    2,
                    0)]
                public NewSolvent Item => _obj.item;
            }
            
            /// <summary>
            /// Debugger view for RemoveSolvent that exposes the solvent id.
            /// </summary>
            [SpecialName]
            internal class RemoveSolventDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal RemoveSolvent _obj;
                
                [DebuggerNonUserCode]
                public RemoveSolventDebugTypeProxy(RemoveSolvent obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    3,
                    0)]
                public int solventId => _obj._solventId;
            }
            /// <summary>
            /// Debugger view for CalibrateCuvette that exposes the calibration parameters.
            /// </summary>
            [SpecialName]
            internal class CalibrateCuvetteDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CalibrateCuvette _obj;
                
                [DebuggerNonUserCode]
                public CalibrateCuvetteDebugTypeProxy(CalibrateCuvette obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    5,
                    0)]
                public CuvetteCalParameters cuvPs => _obj._cuvPs;
            }
            /// <summary>
            /// Debugger view for PerformPlateQuickMeasurement that exposes its parameters as Item.
            /// </summary>
            [SpecialName]
            internal class PerformPlateQuickMeasurementDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PerformPlateQuickMeasurement _obj;
                
                [DebuggerNonUserCode]
                public PerformPlateQuickMeasurementDebugTypeProxy(PerformPlateQuickMeasurement obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    8,
                    0)]
                public PlateQuickMeasUserParameters Item => _obj.item;
            }
            /// <summary>
            /// Debugger view for NewCuvette. It returns the stored agt value unchanged.
            /// </summary>
            [SpecialName]
            internal class NewCuvetteDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal NewCuvette _obj;
                
                [DebuggerNonUserCode]
                public NewCuvetteDebugTypeProxy(NewCuvette obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    13,
                    0)]
                public agt<CuvetteVolume, string, FSharpOption<string>> Item => _obj.item;
            }
            /// <summary>
            /// Debugger view for UpdateCuvette that exposes the wrapped Cuvette. Like the other
            /// proxies, it holds the case by reference and does not copy it.
            /// </summary>
            [SpecialName]
            internal class UpdateCuvetteDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal UpdateCuvette _obj;
                
                [DebuggerNonUserCode]
                public UpdateCuvetteDebugTypeProxy(UpdateCuvette obj)
                {
                    this._obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(
                    SourceConstructFlags.Field,
                    14,
                    0)]
                public Cuvette cuvette => _obj._cuvette;
            }
        }
    }
}
