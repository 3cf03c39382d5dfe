/*
 * Defines the data-carrying cases of the ResultStoreResponseMsg union, the debugger proxy classes
 * for that union, and the four-case ExportStatus union. Each case holds one read-only value and
 * exposes it through an Item-style property. The cases from CollectionId on pass their case index
 * to the base constructor. That same index appears in the CompilationMapping attribute on the
 * case's property and on the matching proxy property, so the three numbers must stay aligned. The
 * proxies cover cases 0 through 10 and read each case's internal field directly. ExportStatus
 * keeps one shared instance per case and answers every case test by comparing its integer tag.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Linq.RuntimeHelpers;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class ResultStoreResponseMsg : IEquatable<ResultStoreResponseMsg>, IComparable, IComparable<ResultStoreResponseMsg>, IStructuralEquatable, IStructuralComparable
        {
            public partial class CollectionName : ResultStoreResponseMsg
            {
                /// <summary>
                /// Read-only view of the case's string payload. The index 4 in the
                /// CompilationMapping attribute ties this property to case 4 of the union, the same
                /// number the CollectionName proxy uses.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Returns the stored reference directly with no check, so a null string
                        // held by the case comes back as null.
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case carrying a single integer. DebuggerDisplay asks the object's __DebugDisplay for
            /// the one-line summary. DebuggerTypeProxy makes an expanded debugger view list
            /// CollectionIdDebugTypeProxy's members instead of this object's own fields.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CollectionIdDebugTypeProxy))]
            [Serializable]
            public class CollectionId : ResultStoreResponseMsg
            {
                /// <summary>
                /// Hidden from debugger views so only the Item property shows. It is internal so
                /// the proxy class can read it without going through the property.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item;

                /// <summary>
                /// The 5 given to the base constructor is this case's index and matches the
                /// CompilationMapping index on Item and on the proxy. Changing one of these without
                /// the others separates the case number from its mapping.
                /// </summary>
                [DebuggerNonUserCode]
                internal CollectionId(int item) : base(5)
                {
                    this.item = item;
                }

                /// <summary>
                /// Plain accessor over the readonly field; the value is fixed once the constructor
                /// has run.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public int Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Unlike the other cases, this one stores its integer in _experimentId and exposes it
            /// as experimentId rather than item and Item. The proxy reads _experimentId by name, so
            /// renaming the field means changing the proxy too.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ReportReadyDebugTypeProxy))]
            [Serializable]
            public class ReportReady : ResultStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _experimentId;

                /// <summary>
                /// Index 6 here matches the mapping on experimentId and on
                /// ReportReadyDebugTypeProxy.experimentId.
                /// </summary>
                [DebuggerNonUserCode]
                internal ReportReady(int _experimentId) : base(6)
                {
                    this._experimentId = _experimentId;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public int experimentId
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _experimentId;
                    }
                }
            }

            /// <summary>
            /// The case class has the same simple name as the Shared.ExperimentLoadingProgress type
            /// it wraps. Inside this class, an unqualified ExperimentLoadingProgress would resolve
            /// to the case itself, so the field, constructor and property spell out Shared.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ExperimentLoadingProgressDebugTypeProxy))]
            [Serializable]
            public class ExperimentLoadingProgress : ResultStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Shared.ExperimentLoadingProgress item;

                /// <summary>
                /// Stores the given reference as is, with index 7 passed to the base. Nothing here
                /// rejects null.
                /// </summary>
                [DebuggerNonUserCode]
                internal ExperimentLoadingProgress(Shared.ExperimentLoadingProgress item) : base(7)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public Shared.ExperimentLoadingProgress Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Same name clash as the previous case: Shared.ExperimentMetaInfo is the wrapped type
            /// and ExperimentMetaInfo alone is this case. Its index is 8.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ExperimentMetaInfoDebugTypeProxy))]
            [Serializable]
            public class ExperimentMetaInfo : ResultStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Shared.ExperimentMetaInfo item;

                [DebuggerNonUserCode]
                internal ExperimentMetaInfo(Shared.ExperimentMetaInfo item) : base(8)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public Shared.ExperimentMetaInfo Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case 9, wrapping Shared.ResultsSettings under the same qualified-name rule.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ResultsSettingsDebugTypeProxy))]
            [Serializable]
            public class ResultsSettings : ResultStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Shared.ResultsSettings item;

                [DebuggerNonUserCode]
                internal ResultsSettings(Shared.ResultsSettings item) : base(9)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public Shared.ResultsSettings Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case 10, the highest index handled here. ResultLoadData has no same-named case, so
            /// it needs no Shared qualifier.
            /// </summary>
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(LoadingExperimentDebugTypeProxy))]
            [Serializable]
            public class LoadingExperiment : ResultStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ResultLoadData item;

                [DebuggerNonUserCode]
                internal LoadingExperiment(ResultLoadData item) : base(10)
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public ResultLoadData Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 0. A debugger constructs it with the inspected Measurements instance
            /// and shows its public properties in place of the case's own members.
            /// </summary>
            [CompilerGenerated]
            internal class MeasurementsDebugTypeProxy
            {
                /// <summary>
                /// Hidden so the expanded view shows only the payload and not a nested view of the
                /// inspected object.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Measurements _obj;

                [DebuggerNonUserCode]
                public MeasurementsDebugTypeProxy(Measurements obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Returns the case's immutable F# list. An empty F# list is an object rather than
                /// null, so a case with no measurements shows as an empty list.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public FSharpList<Shared.Measurement> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 1, the one case here with two fields. They are mapped as (1, 0) and
            /// (1, 1), where the second number is the field's position within the case.
            /// </summary>
            [CompilerGenerated]
            internal class ImageDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Image _obj;

                [DebuggerNonUserCode]
                public ImageDebugTypeProxy(Image obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// The optional position of the image.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public FSharpOption<Shared.Position> Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item1;
                    }
                }

                /// <summary>
                /// FSharpOption represents None as a null reference, so an image case without bytes
                /// shows Item2 as null in the debugger.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                public FSharpOption<byte[]> Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item2;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 2, exposing the single Shared.SpectralData payload.
            /// </summary>
            [CompilerGenerated]
            internal class PlateSpectralDataDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PlateSpectralData _obj;

                [DebuggerNonUserCode]
                public PlateSpectralDataDebugTypeProxy(PlateSpectralData obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public Shared.SpectralData Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 3. Its list element type is written Shared.DataQuality because
            /// DataQuality alone names the case class inside this union.
            /// </summary>
            [CompilerGenerated]
            internal class DataQualityDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataQuality _obj;

                [DebuggerNonUserCode]
                public DataQualityDebugTypeProxy(DataQuality obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public FSharpList<Shared.DataQuality> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 4. It reads the case's item field directly rather than through its
            /// Item property.
            /// </summary>
            [CompilerGenerated]
            internal class CollectionNameDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CollectionName _obj;

                [DebuggerNonUserCode]
                public CollectionNameDebugTypeProxy(CollectionName obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 5, exposing the integer payload under the same Item name the case
            /// uses.
            /// </summary>
            [CompilerGenerated]
            internal class CollectionIdDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CollectionId _obj;

                [DebuggerNonUserCode]
                public CollectionIdDebugTypeProxy(CollectionId obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public int Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 6. The property is named experimentId to match the case's own
            /// property, so the debugger shows the same label either way.
            /// </summary>
            [CompilerGenerated]
            internal class ReportReadyDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ReportReady _obj;

                [DebuggerNonUserCode]
                public ReportReadyDebugTypeProxy(ReportReady obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public int experimentId
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj._experimentId;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 7. It uses the Shared-qualified payload type for the same name clash
            /// as the case.
            /// </summary>
            [CompilerGenerated]
            internal class ExperimentLoadingProgressDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ExperimentLoadingProgress _obj;

                [DebuggerNonUserCode]
                public ExperimentLoadingProgressDebugTypeProxy(ExperimentLoadingProgress obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public Shared.ExperimentLoadingProgress Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 8, mirroring ExperimentMetaInfo.Item.
            /// </summary>
            [CompilerGenerated]
            internal class ExperimentMetaInfoDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ExperimentMetaInfo _obj;

                [DebuggerNonUserCode]
                public ExperimentMetaInfoDebugTypeProxy(ExperimentMetaInfo obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public Shared.ExperimentMetaInfo Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 9, mirroring ResultsSettings.Item.
            /// </summary>
            [CompilerGenerated]
            internal class ResultsSettingsDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ResultsSettings _obj;

                [DebuggerNonUserCode]
                public ResultsSettingsDebugTypeProxy(ResultsSettings obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public Shared.ResultsSettings Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for case 10, the last case with a proxy here.
            /// </summary>
            [CompilerGenerated]
            internal class LoadingExperimentDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal LoadingExperiment _obj;

                [DebuggerNonUserCode]
                public LoadingExperimentDebugTypeProxy(LoadingExperiment obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public ResultLoadData Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [Serializable]
        public sealed partial class ExportStatus : IEquatable<ExportStatus>, IComparable, IComparable<ExportStatus>, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// ExportStatus cases carry no data, so a single sealed class with this tag is enough
            /// to tell them apart. Tag and all four Is properties read this field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One instance per case is created when the type is first initialised and handed out
            /// by the matching static property. Each property therefore always returns the same
            /// object for its case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ExportStatus _unique_Unattempted = new ExportStatus(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ExportStatus _unique_InProgress = new ExportStatus(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ExportStatus _unique_Success = new ExportStatus(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly ExportStatus _unique_WriteError = new ExportStatus(3);

            /// <summary>
            /// Internal, so code outside this assembly gets ExportStatus values only through the
            /// four static properties. Within the assembly, an instance built with a tag outside 0
            /// to 3 would answer false to every Is property.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExportStatus(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// The UnionCase index 0 on the getter marks this as the first case and matches the tag
            /// its singleton was built with.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static ExportStatus Unattempted
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Unattempted;
                }
            }

            /// <summary>
            /// Case tests compare Tag with the case number rather than comparing references. Any
            /// instance holding tag 0 counts as Unattempted, whether or not it is the shared one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsUnattempted
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static ExportStatus InProgress
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_InProgress;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsInProgress
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            /// <summary>
            /// Example: Success returns _unique_Success, built with tag 2. For it, IsSuccess is
            /// true and IsUnattempted, IsInProgress and IsWriteError are false.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static ExportStatus Success
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_Success;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsSuccess
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// The last case, index 3. Adding a case would need a new tag, singleton, static
            /// property and Is property kept in step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static ExportStatus WriteError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return _unique_WriteError;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsWriteError
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// The number that distinguishes the cases: 0 Unattempted, 1 InProgress, 2 Success, 3
            /// WriteError.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Called by the class's DebuggerDisplay attribute, whose nq option drops the
            /// surrounding quotes. The summary is built with F# printf structured formatting.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportStatus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats the value with F# %A structured printing, so a field-less case such as
            /// Success prints as its case name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportStatus, string>, Unit, string, string, ExportStatus>("%+A")).Invoke(this);
            }
        }
    }
}
