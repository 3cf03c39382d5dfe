/*
 * Defines the cases of the InstrumentStoreResponseMsg union that carry instrument readings, an
 * instrument list and an IP address check result, numbered 9 through 15. Each case is a subclass
 * whose internal constructor passes its case number to the base constructor and keeps its payload
 * in readonly fields, read back through get-only properties. The CompilationMapping attributes
 * pair each property with its case number and field position, so FSharp.Core reflection can
 * rebuild or read a case. The file also begins ExperimentLoadingProgress with the field that
 * records its case number.
 */
using System;
using Microsoft.FSharp.Collections;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class InstrumentStoreResponseMsg
        {
            public partial class PlateMeasurementState : Shared.InstrumentStoreResponseMsg
            {
                /// <summary>
                /// Internal, so only code in the same assembly can create this case; the 9 handed
                /// to the base constructor is the case number that tells this case apart from the
                /// others.
                /// </summary>
                internal PlateMeasurementState(Shared.PlateMeasurementState item) : base(9)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field flag with 9 and 0 marks Item as the first field of case 9.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
                public Shared.PlateMeasurementState Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class InstrumentList : Shared.InstrumentStoreResponseMsg
            {
                /// <summary>
                /// Readonly, so the list reference is fixed after construction, and FSharpList
                /// itself cannot be changed in place; an empty list is stored as given.
                /// </summary>
                internal readonly FSharpList<string> item;

                /// <summary>
                /// Case number 10; the same value appears in the attribute on Item, and the two
                /// must agree for reflection to match field to case.
                /// </summary>
                internal InstrumentList(FSharpList<string> item) : base(10)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
                public FSharpList<string> Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class DlsReading : Shared.InstrumentStoreResponseMsg
            {
                internal readonly Shared.DlsReading item;

                /// <summary>
                /// Case 11 wraps a Shared.DlsReading; the class name is reused inside the union.
                /// </summary>
                internal DlsReading(Shared.DlsReading item) : base(11)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11, 0)]
                public Shared.DlsReading Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class ElsReading : Shared.InstrumentStoreResponseMsg
            {
                internal readonly Shared.ElsReading item;

                /// <summary>
                /// Case 12, holding one Shared.ElsReading.
                /// </summary>
                internal ElsReading(Shared.ElsReading item) : base(12)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12, 0)]
                public Shared.ElsReading Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class PressurizationReading : Shared.InstrumentStoreResponseMsg
            {
                internal readonly Shared.PressurizationReading item;

                /// <summary>
                /// Case 13, holding one Shared.PressurizationReading.
                /// </summary>
                internal PressurizationReading(Shared.PressurizationReading item) : base(13)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13, 0)]
                public Shared.PressurizationReading Item
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class IPAddressValidationResponse : Shared.InstrumentStoreResponseMsg
            {
                /// <summary>
                /// The underscore keeps this field apart from the lowercase public property
                /// ipAddress below.
                /// </summary>
                internal readonly string _ipAddress;
                internal readonly Shared.IPAddressValidationResponseMsg item2;

                /// <summary>
                /// The only case in this file with two fields, stored in order: address first, then
                /// the validation result; case number 14.
                /// </summary>
                internal IPAddressValidationResponse(string _ipAddress, Shared.IPAddressValidationResponseMsg item2) : base(14)
                {
                    this._ipAddress = _ipAddress;
                    this.item2 = item2;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14, 0)]
                public string ipAddress
                {
                    get { return _ipAddress; }
                }

                /// <summary>
                /// Position 1 places Item2 after ipAddress at position 0, so swapping these indexes
                /// would change how reflection orders the case's fields.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14, 1)]
                public Shared.IPAddressValidationResponseMsg Item2
                {
                    get { return item2; }
                }
            }

            [Serializable]
            public class CameraReading : Shared.InstrumentStoreResponseMsg
            {
                internal readonly Shared.CameraReading item;

                /// <summary>
                /// Case 15 is the highest case number defined in this file.
                /// </summary>
                internal CameraReading(Shared.CameraReading item) : base(15)
                {
                    this.item = item;
                }

                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15, 0)]
                public Shared.CameraReading Item
                {
                    get { return item; }
                }
            }
        }

        [Serializable]
        public partial class ExperimentLoadingProgress : IEquatable<Shared.ExperimentLoadingProgress>, System.Collections.IStructuralEquatable, IComparable<Shared.ExperimentLoadingProgress>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Holds which case an ExperimentLoadingProgress value is; readonly, so it is set once
            /// at construction.
            /// </summary>
            internal readonly int _tag;
        }
    }
}
