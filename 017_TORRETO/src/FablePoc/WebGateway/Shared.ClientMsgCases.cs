/*
 * Defines cases 3 through 12 of the ClientMsg union, each as a subclass that wraps exactly one
 * payload. Cases 3 to 11 hold a store-response message, and CatastrophicError at 12 holds a
 * details string. Every shown constructor passes its fixed case number to the ClientMsg base and
 * stores the payload in a readonly field, so a case value cannot change once built. The
 * constructors are internal, so code outside this assembly can read Item or details but cannot
 * create a case directly. The mapping attribute on each property ties that property back to its
 * case number for F# reflection.
 */
using System;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public partial class ClientMsg
        {
            public partial class AdvancedSettingsStoreResponse : ClientMsg
            {
                /// <summary>
                /// SourceConstructFlags.Field with arguments 3 and 0 marks this property as field 0
                /// of case 3, which FSharp.Core reflection uses to locate and read union case
                /// fields.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                public AdvancedSettingsStoreResponseMsg Item
                {
                    // Returns the stored case 3 payload unchanged.
                    get { return item; }
                }
            }

            /// <summary>
            /// Case 4; this shape repeats for each later case, with only the payload type and the
            /// number changing.
            /// </summary>
            [Serializable]
            public class AnalyticsStoreResponse : ClientMsg
            {
                /// <summary>
                /// Readonly and assigned once in the constructor, so the payload cannot be replaced
                /// after the message exists.
                /// </summary>
                internal readonly AnalyticsStoreResponseMsg item;

                /// <summary>
                /// The 4 passed to base must equal the case number in the attribute below. If they
                /// differed, code reading the tag and code reading fields through reflection would
                /// disagree about which case this is.
                /// </summary>
                internal AnalyticsStoreResponse(AnalyticsStoreResponseMsg item) : base(4)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 0 of case 4; each case here carries one field, so the second attribute
                /// argument is 0 throughout.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                public AnalyticsStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class ClientStoreResponse : ClientMsg
            {
                internal readonly ClientStoreResponseMsg item;

                internal ClientStoreResponse(ClientStoreResponseMsg item) : base(5)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                public ClientStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class ExperimentStoreResponse : ClientMsg
            {
                internal readonly ExperimentStoreResponseMsg item;

                /// <summary>
                /// The base value and the attribute number change together in every class, here
                /// both 6.
                /// </summary>
                internal ExperimentStoreResponse(ExperimentStoreResponseMsg item) : base(6)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
                public ExperimentStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class ExportStoreResponse : ClientMsg
            {
                internal readonly ExportStoreResponseMsg item;

                internal ExportStoreResponse(ExportStoreResponseMsg item) : base(7)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
                public ExportStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class InstrumentStoreResponse : ClientMsg
            {
                internal readonly InstrumentStoreResponseMsg item;

                internal InstrumentStoreResponse(InstrumentStoreResponseMsg item) : base(8)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
                public InstrumentStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class PresetStoreResponse : ClientMsg
            {
                internal readonly PresetStoreResponseMsg item;

                internal PresetStoreResponse(PresetStoreResponseMsg item) : base(9)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
                public PresetStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class ResultStoreResponse : ClientMsg
            {
                internal readonly ResultStoreResponseMsg item;

                /// <summary>
                /// Numbers run from 4 to 12 without gaps, one per class, and each class keeps its
                /// base argument and attribute number equal.
                /// </summary>
                internal ResultStoreResponse(ResultStoreResponseMsg item) : base(10)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
                public ResultStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class WorkflowStoreResponse : ClientMsg
            {
                internal readonly WorkflowStoreResponseMsg item;

                internal WorkflowStoreResponse(WorkflowStoreResponseMsg item) : base(11)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11, 0)]
                public WorkflowStoreResponseMsg Item
                {
                    get { return item; }
                }
            }

            /// <summary>
            /// Case 12, the only case in this file whose payload is a string rather than a
            /// store-response message.
            /// </summary>
            [Serializable]
            public class CatastrophicError : ClientMsg
            {
                internal readonly string _details;

                /// <summary>
                /// No null check is made, so a null string is stored as given and later returned by
                /// details.
                /// </summary>
                internal CatastrophicError(string _details) : base(12)
                {
                    this._details = _details;
                }

                /// <summary>
                /// Case 12, field 0, exposed under the lowercase name details while the backing
                /// field keeps its underscore prefix.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12, 0)]
                public string details
                {
                    get { return _details; }
                }
            }
        }
    }
}
