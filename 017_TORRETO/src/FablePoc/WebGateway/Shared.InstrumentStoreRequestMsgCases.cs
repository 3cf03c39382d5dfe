/*
 * Defines the payload-carrying cases of the InstrumentStoreRequestMsg message union, each as a
 * nested subclass that wraps exactly one readonly value. Each case constructor is internal and
 * passes a fixed integer tag to the base class, so callers outside the assembly cannot build cases
 * directly. The CompilationMapping attribute on each Item property records the same case number
 * plus field position 0, which FSharp.Core reflection reads to locate the union field. Every case
 * is immutable once built, because its value lives only in a readonly field and is exposed through
 * a getter-only Item property.
 */
using Microsoft.FSharp.Core;
using System;
namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public partial class InstrumentStoreRequestMsg : IEquatable<InstrumentStoreRequestMsg>, global::System.Collections.IStructuralEquatable, System.IComparable<InstrumentStoreRequestMsg>, IComparable, global::System.Collections.IStructuralComparable
        {
            public partial class SetLaserPower : InstrumentStoreRequestMsg
            {
                /// <summary>
                /// The attribute marks this getter as field 0 of case 5, so F# reflection reads the
                /// laser power through it; the getter returns the stored double without any range
                /// check or unit conversion.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                public double Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Serializable lets the single readonly field travel with the object under .NET
            /// serialization, as with every case below.
            /// </summary>
            [Serializable]
            public class SetOpticalSwitchIsExternal : InstrumentStoreRequestMsg
            {
                /// <summary>
                /// Readonly and assigned only in the constructor, so the flag cannot change after
                /// the message is created.
                /// </summary>
                internal readonly bool item;

                /// <summary>
                /// The base tag 6 must stay equal to the case number 6 in the CompilationMapping
                /// attribute on Item; if they drifted apart, code matching on the tag and code
                /// using reflection would disagree about which case this is.
                /// </summary>
                internal SetOpticalSwitchIsExternal(bool item) : base(6)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                public bool Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetAlarmOutPolarity : InstrumentStoreRequestMsg
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 7 pairs with the case number 7 on Item; the bool is stored as given, with no
                /// interpretation of which polarity true means.
                /// </summary>
                internal SetAlarmOutPolarity(bool item) : base(7)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                public bool Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetVaporSensitivity : InstrumentStoreRequestMsg
            {
                internal readonly VaporSensitivity item;

                /// <summary>
                /// Tag 8; the VaporSensitivity value is stored unchanged and not validated here.
                /// </summary>
                internal SetVaporSensitivity(VaporSensitivity item) : base(8)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                public VaporSensitivity Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetDlsAngle : InstrumentStoreRequestMsg
            {
                internal readonly DlsAngle item;

                /// <summary>
                /// Tag 9; the DlsAngle argument is kept as passed, so any range rules belong to the
                /// code that builds or consumes the message.
                /// </summary>
                internal SetDlsAngle(DlsAngle item) : base(9)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                public DlsAngle Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetTemperatureTarget : InstrumentStoreRequestMsg
            {
                /// <summary>
                /// Both type arguments are F# options of double, and an F# None option is
                /// represented as null, so either part of the target may legitimately be null to
                /// mean that no value was supplied.
                /// </summary>
                internal readonly TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>> item;

                /// <summary>
                /// Tag 10; the constructor does not check the options, so a request with both parts
                /// absent is accepted as is.
                /// </summary>
                internal SetTemperatureTarget(TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>> item) : base(10)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                public TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetMotorDoor : InstrumentStoreRequestMsg
            {
                internal readonly MotorDoorSetState item;

                /// <summary>
                /// Tag 11; the MotorDoorSetState value is stored without checks.
                /// </summary>
                internal SetMotorDoor(MotorDoorSetState item) : base(11)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                public MotorDoorSetState Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class ValidateIPAddress : InstrumentStoreRequestMsg
            {
                /// <summary>
                /// The text is held exactly as received; constructing this case does not validate
                /// the address, and a null string is stored rather than rejected.
                /// </summary>
                internal readonly string item;

                /// <summary>
                /// Tag 12 pairs with case number 12 on Item.
                /// </summary>
                internal ValidateIPAddress(string item) : base(12)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                public string Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetNetworkConfig : InstrumentStoreRequestMsg
            {
                internal readonly NetworkConfigArgs<string, string> item;

                /// <summary>
                /// Tag 13; both string type arguments of NetworkConfigArgs are stored unchecked, so
                /// empty or null strings reach whichever handler reads Item.
                /// </summary>
                internal SetNetworkConfig(NetworkConfigArgs<string, string> item) : base(13)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
                public NetworkConfigArgs<string, string> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class EnableCameraLight : InstrumentStoreRequestMsg
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 14; true and false are carried straight through as the requested light
                /// state.
                /// </summary>
                internal EnableCameraLight(bool item) : base(14)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
                public bool Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class EnableTopLight : InstrumentStoreRequestMsg
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 15, the last tag before the numbering resumes at 18.
                /// </summary>
                internal EnableTopLight(bool item) : base(15)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
                public bool Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetDateTime : InstrumentStoreRequestMsg
            {
                internal readonly string item;

                /// <summary>
                /// Tag 18 follows 15 here, so case numbers are not contiguous and cannot be derived
                /// from the order of the classes; the date-time text is stored unparsed.
                /// </summary>
                internal SetDateTime(string item) : base(18)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
                public string Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetPressurize : InstrumentStoreRequestMsg
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 19; the bool is stored as given.
                /// </summary>
                internal SetPressurize(bool item) : base(19)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
                public bool Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class MoveCameraToWell : InstrumentStoreRequestMsg
            {
                /// <summary>
                /// The payload pairs a Position with a WellCount, so the receiver has both the
                /// target position and the plate size the position refers to.
                /// </summary>
                internal readonly CameraWellArgs<Position, WellCount> item;

                /// <summary>
                /// Tag 21 comes after 19; every tag has to match the number in its own attribute
                /// rather than follow a sequence.
                /// </summary>
                internal MoveCameraToWell(CameraWellArgs<Position, WellCount> item) : base(21)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
                public CameraWellArgs<Position, WellCount> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class MoveLaserToWell : InstrumentStoreRequestMsg
            {
                internal readonly LaserWellArgs<Position, WellCount> item;

                /// <summary>
                /// Tag 22; the same Position and WellCount pairing as the camera case, held in a
                /// separate LaserWellArgs type so the two moves remain distinct cases.
                /// </summary>
                internal MoveLaserToWell(LaserWellArgs<Position, WellCount> item) : base(22)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
                public LaserWellArgs<Position, WellCount> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            [Serializable]
            public class SetWellPlateCount : InstrumentStoreRequestMsg
            {
                internal readonly WellCount item;

                /// <summary>
                /// Tag 23 is the highest case number here; the WellCount is stored without checks,
                /// and Item returns it unchanged.
                /// </summary>
                internal SetWellPlateCount(WellCount item) : base(23)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
                public WellCount Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }
        }
    }
}
