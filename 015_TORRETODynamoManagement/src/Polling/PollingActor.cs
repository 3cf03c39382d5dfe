/*
 * Finds the machine's removable drives that are ready, turns each one into a USBDevice record, and
 * defines the message and state types of an Akkling actor built around that scan. getUSBDevices
 * filters DriveInfo.GetDrives() through IsRemovableDrive and maps each match to free space in
 * whole mebibytes, drive name and volume label. GetUSBDevicesFunc wraps that scan as an F#
 * function value, which start passes with the parent factory to startImpl. StartActor creates the
 * actor body: its Invoke calls handleMessages with an empty State and the publisher reference.
 * handleMessages then waits for a Countdown message and hands it, with the context, publisher,
 * scan function and current State, to a HandleMessage continuation.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Akka.Actor;
using static TORRETO.AkkaUtilities.PubSub;
using Microsoft.FSharp.Core;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
namespace TORRETO.Dynamo.Management.Polling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class PollingActor
    {
        /// <summary>
        /// Message type with a single case, AvailableUSBDevices, whose payload is an array of
        /// USBDevice records. Equality, hashing and ordering are all structural over that array, so
        /// two messages built from different array instances with equal devices in the same order
        /// compare as equal.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class PollingMsg : IEquatable<PollingActor.PollingMsg>, IComparable<PollingActor.PollingMsg>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Payload array, assigned once in the constructor. The reference is kept as passed, so
            /// a caller that later writes into that array also changes what this message reports.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PollingActor.USBDevice[] item;

            /// <summary>
            /// Builds the AvailableUSBDevices case. A null array is accepted and stored as is,
            /// since neither this method nor the constructor checks it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static PollingActor.PollingMsg NewAvailableUSBDevices(PollingActor.USBDevice[] item)
            {
                return new PollingActor.PollingMsg(item);
            }

            [DebuggerNonUserCode]
            internal PollingMsg(PollingActor.USBDevice[] item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public PollingActor.USBDevice[] Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            /// <summary>
            /// There is only one case, so the tag is 0 for every instance, and pattern matches on
            /// it cannot tell messages apart.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            /// <summary>
            /// Renders the message for the DebuggerDisplay attribute above, using the F# "%+0.8A"
            /// structured format, whereas ToString uses plain "%+A".
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.PollingMsg, string>>(new PrintfFormat<FSharpFunc<PollingActor.PollingMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.PollingMsg, string>>(new PrintfFormat<FSharpFunc<PollingActor.PollingMsg, string>, Unit, string, string, PollingActor.PollingMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by the payload arrays through F# generic comparison, which goes element by
            /// element using USBDevice.CompareTo. A null argument sorts below any instance, so
            /// x.CompareTo(null) gives 1.
            /// </summary>
            public int CompareTo(PollingActor.PollingMsg obj)
            {
                var pollingMsg = this;
                if ((object)pollingMsg != null)
                {
                    var otherMsg = obj;
                    if ((object)otherMsg != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PollingActor.USBDevice[]>(LanguagePrimitives.GenericComparer, pollingMsg.item, otherMsg.item);
                    }
                    return 1;
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// A non-null argument of another type makes this cast throw InvalidCastException. Null
            /// passes through the cast and is handled by the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((PollingActor.PollingMsg)obj);
            }

            /// <summary>
            /// Same null ordering as the typed overload, but the caller's comparer, not the default
            /// generic comparer, is passed down to the array comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var otherMsg = (PollingActor.PollingMsg)obj;
                var pollingMsg = this;
                if ((object)pollingMsg != null)
                {
                    if (otherMsg != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, pollingMsg.item, otherMsg.item);
                    }
                    return 1;
                }
                else
                {
                    if (otherMsg != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Mixes the array hash into a seed of 0. Because (0 &lt;&lt; 6) + (0 &gt;&gt; 2) is 0,
            /// the result is simply -1640531527 plus the array hash. For example, an array hash of
            /// 10 gives -1640531517.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hashValue = 0;
                    var i = this;
                    hashValue = 0;
                    hashValue = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, i.item) + ((hashValue << 6) + (hashValue >> 2)));
                    return hashValue;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for any object that is not a PollingMsg, including one with the same
            /// devices wrapped differently. Otherwise it compares the arrays element by element
            /// with the supplied comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var pollingMsg = this;
                if ((object)pollingMsg != null)
                {
                    var otherMsg = obj as PollingActor.PollingMsg;
                    if (otherMsg != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, pollingMsg.item, otherMsg.item);
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Uses F# equivalence-relation equality on the arrays, which matches each USBDevice
            /// with its own Equals, so order and length of the arrays both matter.
            /// </summary>
            public bool Equals(PollingActor.PollingMsg obj)
            {
                if (this != null)
                {
                    if ((object)obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PollingActor.USBDevice[]>(this.item, obj.item);
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Any non-PollingMsg argument, null included, yields false before the typed Equals is
            /// reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var pollingMsg = obj as PollingActor.PollingMsg;
                if (pollingMsg != null)
                {
                    return this.Equals(pollingMsg);
                }
                return false;
            }
        }

        /// <summary>
        /// Takes one snapshot of the drives at call time. Each call queries the OS again, so the
        /// array reflects drives inserted or removed since the previous call.
        /// </summary>
        internal static USBDevice[] getUSBDevices()
        {
            DriveInfo[] unfilteredDrives = DriveInfo.GetDrives();
            // Keeps only drives that are removable and ready. Values such as AvailableFreeSpace
            // and VolumeLabel are read from the survivors below, and DriveInfo throws IOException
            // when these are read from a drive that is not ready.
            var usbDrives = ArrayModule.Filter<DriveInfo>(IsRemovableDrive.Instance, unfilteredDrives);
            // Argument guard on the filtered array before it is mapped. If the filter result were
            // null, this would raise ArgumentNullException naming the parameter "array".
            if (usbDrives == null)
            {
                throw new ArgumentNullException("array");
            }
            // The result array has exactly one slot per filtered drive, and the loop fills them in
            // the same order, so the device order follows the order DriveInfo.GetDrives returns.
            PollingActor.USBDevice[] usbDevices = new PollingActor.USBDevice[usbDrives.Length];
            int count = 0;
            for (; count < usbDevices.Length; count = count + 1)
            {
                PollingActor.USBDevice[] f = usbDevices;
                int i = count;
                DriveInfo pollingMsg1 = usbDrives[count];
                // Converts free bytes to mebibytes with integer division, so fractions are
                // dropped: 2147483648 bytes gives 2048, and 1048575 bytes gives 0. The name is the
                // root such as "E:\" and the label is the volume label as reported.
                f[i] = new PollingActor.USBDevice((long)pollingMsg1.AvailableFreeSpace * 1L / 1048576L, pollingMsg1.Name, pollingMsg1.VolumeLabel);
            }
            return usbDevices;
        }

        /// <summary>
        /// Immutable record of one removable drive: free space in mebibytes, name and volume label.
        /// Equality, hashing and ordering all use the three fields, with ordinal string rules.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class USBDevice : IEquatable<PollingActor.USBDevice>, IComparable<PollingActor.USBDevice>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// Free space in whole mebibytes when the record comes from getUSBDevices. The public
            /// constructor accepts any long, including negatives.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal long _availableSpace;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _volumeLabel;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public long availableSpace
            {
                get
                {
                    return this._availableSpace;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name
            {
                get
                {
                    return this._name;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string volumeLabel
            {
                get
                {
                    return this._volumeLabel;
                }
            }

            /// <summary>
            /// Stores the values without validation, so null name or label strings are allowed.
            /// Equality, comparison and hashing all handle those nulls.
            /// </summary>
            public USBDevice(long availableSpace, string name, string volumeLabel)
            {
                this._availableSpace = availableSpace;
                this._name = name;
                this._volumeLabel = volumeLabel;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.USBDevice, string>>(new PrintfFormat<FSharpFunc<PollingActor.USBDevice, string>, Unit, string, string, PollingActor.USBDevice>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by free space, then by name, then by volume label. For example, 100 MiB
            /// sorts before 200 MiB whatever the names, and equal space falls through to the
            /// ordinal name comparison.
            /// </summary>
            public int CompareTo(PollingActor.USBDevice obj)
            {
                var thisDevice = this;
                if (thisDevice != null)
                {
                    var otherDevice = obj;
                    if (otherDevice != null)
                    {
                        int num;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        // Produces -1, 0 or 1 without subtraction, so large longs cannot overflow.
                        // For 300 against 200 it is 1 - 0 = 1, and for 200 against 300 it is 0 - 1
                        // = -1.
                        num = ((thisDevice._availableSpace > otherDevice._availableSpace ? 1 : 0) - (thisDevice._availableSpace < otherDevice._availableSpace ? 1 : 0));
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        // CompareOrdinal can return any positive or negative magnitude, not just 1
                        // or -1, so callers must test only the sign. A null string sorts before
                        // any non-null one.
                        int num1 = string.CompareOrdinal(thisDevice._name, otherDevice._name);
                        if (num1 < 0)
                        {
                            return num1;
                        }
                        if (num1 > 0)
                        {
                            return num1;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        return string.CompareOrdinal(thisDevice._volumeLabel, otherDevice._volumeLabel);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((PollingActor.USBDevice)obj);
            }

            /// <summary>
            /// Same field order and null handling as the typed CompareTo. The comp argument is not
            /// consulted, because every field is a long or a string compared directly.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var otherDevice = (PollingActor.USBDevice)obj;
                var thisDevice = this;
                if (thisDevice != null)
                {
                    if (otherDevice != null)
                    {
                        int num;
                        long num1 = thisDevice._availableSpace;
                        long num2 = otherDevice._availableSpace;
                        num = ((num1 > num2 ? 1 : 0) - (num1 < num2 ? 1 : 0));
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num3 = string.CompareOrdinal(thisDevice._name, otherDevice._name);
                        if (num3 < 0)
                        {
                            return num3;
                        }
                        if (num3 > 0)
                        {
                            return num3;
                        }
                        return string.CompareOrdinal(thisDevice._volumeLabel, otherDevice._volumeLabel);
                    }
                    return 1;
                }
                else
                {
                    if (otherDevice != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Folds the fields into the hash in the order volume label, name, free space, starting
            /// from 0 and adding the constant -1640531527 at each step. A null string contributes 0
            /// instead of calling GetHashCode.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hashValue = 0;
                    int num = -1640531527;
                    var s = this._volumeLabel;
                    int num1 = 0;
                    if (s != null)
                    {
                        num1 = s.GetHashCode();
                    }
                    // With hashValue still 0 the shift term is 0, so after this step hashValue
                    // equals -1640531527 plus the label's hash. The next two steps shift and add
                    // that running value.
                    hashValue = num + (num1 + ((hashValue << 6) + (hashValue >> 2)));
                    int num2 = -1640531527;
                    s = this._name;
                    int num3 = 0;
                    if (s != null)
                    {
                        num3 = s.GetHashCode();
                    }
                    hashValue = num2 + (num3 + ((hashValue << 6) + (hashValue >> 2)));
                    int num4 = -1640531527;
                    long availableSpace = this._availableSpace;
                    // Folds the 64-bit free space into 32 bits by XORing its low and high halves.
                    // A value of 5 contributes 5 ^ 0 = 5, and 4294967296 contributes 0 ^ 1 = 1.
                    hashValue = num4 + (((int)availableSpace ^ (int)(availableSpace >> 32)) + ((hashValue << 6) + (hashValue >> 2)));
                    return hashValue;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// All three fields must match, with strings compared by ordinal, case-sensitive
            /// string.Equals. This agrees with CompareTo returning 0, so sorted and hashed
            /// collections stay consistent.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var thisDevice = this;
                if (thisDevice != null)
                {
                    var otherDevice = obj as PollingActor.USBDevice;
                    if (otherDevice != null)
                    {
                        if (thisDevice._availableSpace == otherDevice._availableSpace)
                        {
                            if (string.Equals(thisDevice._name, otherDevice._name))
                            {
                                return string.Equals(thisDevice._volumeLabel, otherDevice._volumeLabel);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Typed equality checked field by field, returning false on the first difference. Free
            /// space is tested first because it is the cheapest comparison.
            /// </summary>
            public bool Equals(PollingActor.USBDevice obj)
            {
                var thisDevice = this;
                if (thisDevice != null)
                {
                    if (obj != null)
                    {
                        if (thisDevice._availableSpace == obj._availableSpace)
                        {
                            if (string.Equals(thisDevice._name, obj._name))
                            {
                                return string.Equals(thisDevice._volumeLabel, obj._volumeLabel);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                var otherDevice = obj as PollingActor.USBDevice;
                if (otherDevice != null)
                {
                    return this.Equals(otherDevice);
                }
                return false;
            }
        }

        /// <summary>
        /// F# function object that serves as the actor body. Invoking it with the actor context
        /// starts the receive loop with an empty device list.
        /// </summary>
        [Serializable]
        internal sealed class StartActor : FSharpFunc<Actor<PollingActor.Private.Countdown>, Effect<PollingActor.Private.Countdown>>
        {
            /// <summary>
            /// Scan function handed down to the message loop. It is a field here so another scan
            /// can replace GetUSBDevicesFunc, for example one returning fixed devices.
            /// </summary>
            public FSharpFunc<Unit, PollingActor.USBDevice[]> getUSBDevices;

            /// <summary>
            /// Actor reference that accepts PollingMsg values, kept here so that handleMessages
            /// receives it as its publisher argument.
            /// </summary>
            public IActorRef<PollingActor.PollingMsg> pub;

            [DebuggerNonUserCode]
            internal StartActor(FSharpFunc<Unit, PollingActor.USBDevice[]> getUSBDevices, IActorRef<PollingActor.PollingMsg> pub)
            {
                this.getUSBDevices = getUSBDevices;
                this.pub = pub;
            }

            /// <summary>
            /// Starts every actor incarnation from a State holding a zero-length array, not null,
            /// so code comparing or iterating the previous device list never meets a null.
            /// </summary>
            public override Effect<PollingActor.Private.Countdown> Invoke(Actor<PollingActor.Private.Countdown> ctx)
            {
                return PollingActor.Private.handleMessages(ctx, this.pub, this.getUSBDevices, new PollingActor.Private.State(new PollingActor.USBDevice[] { }));
            }
        }

        [Serializable]
        internal sealed partial class PubSubCleanup : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Reference to a pub-sub actor that handles PubSubMsg of PollingMsg, captured when
            /// this unit-to-unit function object is created.
            /// </summary>
            public IActorRef<PubSubMsg<PollingActor.PollingMsg>> pubSub;

            [DebuggerNonUserCode]
            internal PubSubCleanup(IActorRef<PubSubMsg<PollingActor.PollingMsg>> pubSub)
            {
                this.pubSub = pubSub;
            }
        }

        /// <summary>
        /// Wraps the static getUSBDevices as a unit-taking F# function, so it can be passed where
        /// FSharpFunc&lt;Unit, USBDevice[]&gt; is expected, as start does.
        /// </summary>
        [Serializable]
        internal sealed class GetUSBDevicesFunc : FSharpFunc<Unit, PollingActor.USBDevice[]>
        {
            /// <summary>
            /// Shared instance created once in the static constructor. The wrapper has no fields,
            /// so one instance serves every caller.
            /// </summary>
            internal static readonly PollingActor.GetUSBDevicesFunc Instance;

            static GetUSBDevicesFunc()
            {
                PollingActor.GetUSBDevicesFunc.Instance = new PollingActor.GetUSBDevicesFunc();
            }

            [DebuggerNonUserCode]
            internal GetUSBDevicesFunc()
            {
            }

            /// <summary>
            /// The unit argument is ignored, and each call runs a fresh drive scan.
            /// </summary>
            public override PollingActor.USBDevice[] Invoke(Unit a)
            {
                return PollingActor.getUSBDevices();
            }
        }

        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static partial class Private
        {
            /// <summary>
            /// Single-case message, Tick, that drives the actor's loop. Because it has no data and
            /// only one case, every Tick is interchangeable.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class Countdown : IEquatable<PollingActor.Private.Countdown>, IComparable<PollingActor.Private.Countdown>, IComparable, IStructuralEquatable, IStructuralComparable
            {
                /// <summary>
                /// The one Tick instance, created in the static constructor and returned by the
                /// Tick property, so senders never allocate a new message.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly static PollingActor.Private.Countdown _unique_Countdown;

                /// <summary>
                /// Returns the shared instance, so reference equality between any two Tick values
                /// holds as well as structural equality.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static PollingActor.Private.Countdown Tick
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        return PollingActor.Private.Countdown._unique_Countdown;
                    }
                }

                static Countdown()
                {
                    PollingActor.Private.Countdown._unique_Countdown = new PollingActor.Private.Countdown();
                }

                [DebuggerNonUserCode]
                internal Countdown()
                {
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return 0;
                    }
                }

                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.Private.Countdown, string>>(new PrintfFormat<FSharpFunc<PollingActor.Private.Countdown, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.Private.Countdown, string>>(new PrintfFormat<FSharpFunc<PollingActor.Private.Countdown, string>, Unit, string, string, PollingActor.Private.Countdown>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Any two non-null Countdown values compare as 0 because there is only one case
                /// with no fields. Null sorts below an instance.
                /// </summary>
                public int CompareTo(PollingActor.Private.Countdown obj)
                {
                    if (this == null)
                    {
                        if ((object)obj != null)
                        {
                            return -1;
                        }
                        return 0;
                    }
                    else
                    {
                        if ((object)obj != null)
                        {
                            return 0;
                        }
                        return 1;
                    }
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((PollingActor.Private.Countdown)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    if (this == null)
                    {
                        if ((PollingActor.Private.Countdown)obj != null)
                        {
                            return -1;
                        }
                        return 0;
                    }
                    else
                    {
                        if ((PollingActor.Private.Countdown)obj != null)
                        {
                            return 0;
                        }
                        return 1;
                    }
                }

                /// <summary>
                /// Both branches return 0, so every Countdown hashes alike, which agrees with all
                /// instances being equal.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return 0;
                    }
                    return 0;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// True for any Countdown argument and false for other types. The comparer is not
                /// used because there is nothing to compare.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        if (obj is PollingActor.Private.Countdown)
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return obj == null;
                    }
                }

                public bool Equals(PollingActor.Private.Countdown obj)
                {
                    if (this != null)
                    {
                        return obj != null;
                    }
                    return obj == null;
                }

                public sealed override bool Equals(object obj)
                {
                    var countdown = obj as PollingActor.Private.Countdown;
                    if (countdown != null)
                    {
                        return this.Equals(countdown);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Actor state holding the device list. Equality and ordering are structural over the
            /// array, so a State can be compared against one built from a newer scan.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            [Serializable]
            internal sealed class State : IEquatable<PollingActor.Private.State>, IComparable<PollingActor.Private.State>, IComparable, IStructuralEquatable, IStructuralComparable
            {
                /// <summary>
                /// Device list held by this state. handleMessages starts it as an empty array, and
                /// it is stored by reference without being copied.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PollingActor.USBDevice[] _availableUSBDevices;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal PollingActor.USBDevice[] availableUSBDevices
                {
                    get
                    {
                        return this._availableUSBDevices;
                    }
                }

                /// <summary>
                /// Accepts the array as given. A null array is stored without any check.
                /// </summary>
                internal State(PollingActor.USBDevice[] availableUSBDevices)
                {
                    this._availableUSBDevices = availableUSBDevices;
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingActor.Private.State, string>>(new PrintfFormat<FSharpFunc<PollingActor.Private.State, string>, Unit, string, string, PollingActor.Private.State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Delegates to F# generic comparison of the two device arrays, with the same null
                /// ordering as PollingMsg.CompareTo.
                /// </summary>
                public int CompareTo(PollingActor.Private.State obj)
                {
                    var state = this;
                    if ((object)state != null)
                    {
                        var state1 = obj;
                        if ((object)state1 != null)
                        {
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PollingActor.USBDevice[]>(LanguagePrimitives.GenericComparer, state._availableUSBDevices, state1._availableUSBDevices);
                        }
                        return 1;
                    }
                    else
                    {
                        if ((object)obj != null)
                        {
                            return -1;
                        }
                        return 0;
                    }
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((PollingActor.Private.State)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    var state = (PollingActor.Private.State)obj;
                    var state1 = this;
                    if ((object)state1 != null)
                    {
                        if ((PollingActor.Private.State)obj != null)
                        {
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, state1._availableUSBDevices, state._availableUSBDevices);
                        }
                        return 1;
                    }
                    else
                    {
                        if ((PollingActor.Private.State)obj != null)
                        {
                            return -1;
                        }
                        return 0;
                    }
                }

                /// <summary>
                /// Same single-step mix as PollingMsg: with a seed of 0 the result is -1640531527
                /// plus the array hash, so a State and a PollingMsg over equal arrays get the same
                /// hash.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        int hashValue = 0;
                        hashValue = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, this._availableUSBDevices) + ((hashValue << 6) + (hashValue >> 2)));
                        return hashValue;
                    }
                    return 0;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var state = this;
                    if ((object)state != null)
                    {
                        var state1 = obj as PollingActor.Private.State;
                        if (state1 != null)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PollingActor.USBDevice[]>(comp, state._availableUSBDevices, state1._availableUSBDevices);
                        }
                        return false;
                    }
                    else
                    {
                        return obj == null;
                    }
                }

                /// <summary>
                /// Equivalence-relation equality over the arrays. Two states are equal only when
                /// both arrays hold equal devices in the same order.
                /// </summary>
                public bool Equals(PollingActor.Private.State obj)
                {
                    var state = this;
                    if ((object)state != null)
                    {
                        if ((object)obj != null)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PollingActor.USBDevice[]>(state._availableUSBDevices, obj._availableUSBDevices);
                        }
                        return false;
                    }
                    else
                    {
                        return obj == null;
                    }
                }

                public sealed override bool Equals(object obj)
                {
                    var state = obj as PollingActor.Private.State;
                    if (state != null)
                    {
                        return this.Equals(state);
                    }
                    return false;
                }
            }

            [Serializable]
            internal sealed partial class HandleMessage : FSharpFunc<PollingActor.Private.Countdown, Effect<PollingActor.Private.Countdown>>
            {
                /// <summary>
                /// Context of the running actor, captured so that the continuation can use it after
                /// the next message arrives.
                /// </summary>
                public Actor<PollingActor.Private.Countdown> ctx;

                /// <summary>
                /// Target for PollingMsg values, carried unchanged from StartActor through every
                /// loop step.
                /// </summary>
                public IActorRef<PollingActor.PollingMsg> publisher;

                /// <summary>
                /// Drive scan to run, taken from StartActor so that it can be swapped without
                /// touching the loop.
                /// </summary>
                public FSharpFunc<Unit, PollingActor.USBDevice[]> getUSBDevices;

                /// <summary>
                /// State current at the time the receive was set up. It reaches the continuation
                /// only through this captured value.
                /// </summary>
                public PollingActor.Private.State state;

                [DebuggerNonUserCode]
                internal HandleMessage(Actor<PollingActor.Private.Countdown> ctx, IActorRef<PollingActor.PollingMsg> publisher, FSharpFunc<Unit, PollingActor.USBDevice[]> getUSBDevices, PollingActor.Private.State state)
                {
                    this.ctx = ctx;
                    this.publisher = publisher;
                    this.getUSBDevices = getUSBDevices;
                    this.state = state;
                }
            }

            /// <summary>
            /// One step of the actor loop. It registers a receive on the context and binds the next
            /// Countdown message to a HandleMessage continuation that holds all four arguments. The
            /// argument counts attribute marks it as curried in four single-argument groups.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
            internal static Effect<PollingActor.Private.Countdown> handleMessages(Actor<PollingActor.Private.Countdown> ctx, IActorRef<PollingActor.PollingMsg> publisher, FSharpFunc<Unit, PollingActor.USBDevice[]> getUSBDevices, PollingActor.Private.State state)
            {
                // Akkling's actor computation builder suspends here until a message arrives.
                // Nothing in the continuation runs before a Countdown has been received.
                return Akkling.ComputationExpressions.actor.Bind<PollingActor.Private.Countdown>(ctx.Receive(), new PollingActor.Private.HandleMessage(ctx, publisher, getUSBDevices, state));
            }
        }
        /// <summary>
        /// Predicate used by getUSBDevices to select drives. It is stateless, so the single static
        /// Instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class IsRemovableDrive : FSharpFunc<DriveInfo, bool>
        {
            internal static readonly PollingActor.IsRemovableDrive Instance;

            static IsRemovableDrive()
            {
                PollingActor.IsRemovableDrive.Instance = new PollingActor.IsRemovableDrive();
            }

            [DebuggerNonUserCode]
            internal IsRemovableDrive()
            {
            }

            /// <summary>
            /// Because &amp;&amp; short-circuits, IsReady is only queried on drives whose type is
            /// Removable. Fixed, network and optical drives are rejected without that check.
            /// </summary>
            public override bool Invoke(DriveInfo drive)
            {
                return drive.DriveType == DriveType.Removable && drive.IsReady; // Removable drive (To external memory)
            }
        }

        /// <summary>
        /// Public entry point. It supplies the real drive scan and leaves the rest of the setup to
        /// startImpl, which receives the parent factory. The returned reference accepts Subscribe
        /// messages for PollingMsg.
        /// </summary>
        public static IActorRef<Subscribe<PollingActor.PollingMsg>> start(IActorRefFactory parent)
        {
            return startImpl(parent, PollingActor.GetUSBDevicesFunc.Instance);
        }
    }
}
