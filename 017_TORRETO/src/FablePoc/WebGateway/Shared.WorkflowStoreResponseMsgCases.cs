/*
 * Defines the case classes of a tagged union of workflow-store response messages, and the start of
 * a second union for preset-store requests. Each response case holds one payload in a read-only
 * field that its internal constructor sets once. That constructor also passes the case's tag
 * number to the base class. Callers tell the cases apart by tag or by type and read the payload
 * through Item. The number in each Item's CompilationMapping attribute must equal the tag that
 * case passes to base, or reflection-based readers will map fields to the wrong case.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class WorkflowStoreResponseMsg
        {
            public partial class LeakCheck : WorkflowStoreResponseMsg
            {

                /// <summary>
                /// The attribute marks Item as field 0, the only field, of case 2 of the union.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public Shared.LeakCheckResultData Item
                {
                    get { return item; }
                }
            }

            public class DynamicsCuvettes : WorkflowStoreResponseMsg
            {
                internal readonly FSharpList<string> item;

                /// <summary>
                /// The constructor is internal, so code outside this assembly cannot create the
                /// case directly; base(3) fixes its tag at 3.
                /// </summary>
                internal DynamicsCuvettes(FSharpList<string> item) : base(3)
                {
                    this.item = item;
                }

                /// <summary>
                /// The case index 3 here matches the base(3) call above.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public FSharpList<string> Item
                {
                    get { return item; }
                }
            }

            public class CuvetteCalibrationState : WorkflowStoreResponseMsg
            {
                internal readonly Shared.CalibrationState item;

                /// <summary>
                /// Tag 4 identifies this case; any switch on the tag relies on this number staying
                /// unique among the cases.
                /// </summary>
                internal CuvetteCalibrationState(Shared.CalibrationState item) : base(4)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public Shared.CalibrationState Item
                {
                    get { return item; }
                }
            }

            public class LeakCheckState : WorkflowStoreResponseMsg
            {
                internal readonly Shared.LeakCheckState item;

                /// <summary>
                /// This nested class has the same name as the Shared.LeakCheckState type it wraps,
                /// so the payload type must be written with the Shared prefix.
                /// </summary>
                internal LeakCheckState(Shared.LeakCheckState item) : base(5)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public Shared.LeakCheckState Item
                {
                    get { return item; }
                }
            }

            public class ConductivityState : WorkflowStoreResponseMsg
            {
                internal readonly Shared.ConductivityState item;

                internal ConductivityState(Shared.ConductivityState item) : base(6)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public Shared.ConductivityState Item
                {
                    get { return item; }
                }
            }

            public class PlateQuickMeasurementState : WorkflowStoreResponseMsg
            {
                internal readonly Shared.PlateQuickMeasurementState item;

                /// <summary>
                /// The tag is 7; the payload is the full quick-measurement state, not a change to
                /// it.
                /// </summary>
                internal PlateQuickMeasurementState(Shared.PlateQuickMeasurementState item) : base(7)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public Shared.PlateQuickMeasurementState Item
                {
                    get { return item; }
                }
            }

            public class ColorStoreUpdate : WorkflowStoreResponseMsg
            {
                internal readonly Shared.ColorStore item;

                /// <summary>
                /// The tag is 8; the class wraps a whole ColorStore value.
                /// </summary>
                internal ColorStoreUpdate(Shared.ColorStore item) : base(8)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public Shared.ColorStore Item
                {
                    get { return item; }
                }
            }

            public class LastLoadedExperiment : WorkflowStoreResponseMsg
            {
                internal readonly Shared.Preset item;

                /// <summary>
                /// The tag is 9; the payload is a Preset value.
                /// </summary>
                internal LastLoadedExperiment(Shared.Preset item) : base(9)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public Shared.Preset Item
                {
                    get { return item; }
                }
            }

            public class ImportingPlateTemplate : WorkflowStoreResponseMsg
            {
                /// <summary>
                /// None means no template is being imported; Some holds, for each Position, a map
                /// from CSV trait type to its raw string value.
                /// </summary>
                internal readonly FSharpOption<FSharpMap<Shared.Position, FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, string>>> item;

                /// <summary>
                /// The tag is 10; the optional nested-map payload is stored as given.
                /// </summary>
                internal ImportingPlateTemplate(FSharpOption<FSharpMap<Shared.Position, FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, string>>> item) : base(10)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public FSharpOption<FSharpMap<Shared.Position, FSharpMap<Shared.PlateTraitTemplate.CsvTraitType, string>>> Item
                {
                    get { return item; }
                }
            }

            public class N2PurgeAlwaysOnUpdate : WorkflowStoreResponseMsg
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 11 is the highest tag among the cases defined here; the bool carries the new
                /// N2 purge always-on setting.
                /// </summary>
                internal N2PurgeAlwaysOnUpdate(bool item) : base(11)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                public bool Item
                {
                    get { return item; }
                }
            }
        }

        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class PresetStoreRequestMsg
        {
            /// <summary>
            /// These constants are the tag values of the two request cases: SavePreset is 0 and
            /// DeletePresets is 1.
            /// </summary>
            public static class Tags { public const int SavePreset = 0; public const int DeletePresets = 1; }
            /// <summary>
            /// The internal parameterless constructor means only classes in this assembly can
            /// derive from the request type.
            /// </summary>
            internal PresetStoreRequestMsg()
            {
            }

            /// <summary>
            /// The factory returns the base type, so callers handle every request through
            /// PresetStoreRequestMsg.
            /// </summary>
            public static PresetStoreRequestMsg NewSavePreset(Shared.Preset item)
            {
                return new SavePreset(item);
            }

            public bool IsSavePreset
            {
                // Case membership is decided by a runtime type test, not by comparing tag numbers.
                get { return this is SavePreset; }
            }

            /// <summary>
            /// Deletion takes an F# list of ints, so one request can name several presets.
            /// </summary>
            public static PresetStoreRequestMsg NewDeletePresets(FSharpList<int> item)
            {
                return new DeletePresets(item);
            }
        }
    }
}
