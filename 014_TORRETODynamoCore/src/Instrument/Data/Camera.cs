/*
 * Starts the camera actor and defines the values it works with. create logs its inputs and hands
 * the parent, the required daemon, the daemon stream map and the reading receiver to
 * CameraDaemon.start. It returns the Result that start produces: either an actor ref or a
 * CameraError. CameraError has two cases: CameraNotSupported, backed by one shared instance, and
 * MissingDaemons, which carries a list of DaemonType. CameraTaskData is an immutable value of
 * three doubles with structural equality, ordering and hashing. CameraDaemon holds the actor body
 * pieces: receiveLoop waits for a DataStreamer.DataMsg and passes it to ReceiveHandler, and
 * RunActor captures the reading receiver so that the actor context can be supplied later to
 * CameraDaemon.run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Daemon.Streaming;
using static Akkling.ActorRefs;
using static Akkling.Actors;

namespace TORRETO.DynamoCore.Instrument.Data;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Camera
{
    /// create
    [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
    public static FSharpResult<IActorRef<Unit>, CameraError>
        create(IActorRefFactory parent, DaemonType requiredDaemon, IActorRef<Reading> recv, FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>> daemons)
        {
            // create builds no actor itself. It logs its inputs and then returns whatever
            // CameraDaemon.start yields, so start decides between success and a CameraError. The
            // logger is looked up by this fixed name on every call.
            Logger log = LogManager.GetLogger("TORRETO.Dynamo.Data.Camera");
            log.Info("Starting Camera actor");
            // The four Debug lines log parent, requiredDaemon, daemons and recv in that order,
            // each rendered through FormatValue.
            log.Debug($"parent = {FormatValue(parent)}");
            log.Debug($"requiredDaemon = {FormatValue(requiredDaemon)}");
            log.Debug($"daemons = {FormatValue(daemons)}");
            log.Debug($"recv = {FormatValue(recv)}");
            // The argument order differs from create's own parameter order: start takes daemons
            // before recv, so the two must not be swapped when editing this call.
            return CameraDaemon.start(parent, requiredDaemon, daemons, recv);
        }

    /// <summary>
    /// Renders any value with the %A structural layout, so maps, lists, records and union cases
    /// print their contents rather than a type name; create uses it only for its Debug log lines.
    /// </summary>
    private static string FormatValue<T>(T value)
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%A")).Invoke(value);
    }

    /// <summary>
    /// Immutable value of three doubles, set only by the constructor and read through the readonly
    /// properties. Equality, ordering and hashing below all use all three fields.
    /// </summary>
    [Serializable]
    [Struct]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal struct CameraTaskData : IEquatable<CameraTaskData>, IStructuralEquatable, IComparable<CameraTaskData>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing field assigned once in the constructor and exposed through the timestamp
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _timestamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _crc32;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _frameByteCount;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal readonly double timestamp
        {
            [DebuggerNonUserCode]
            get
            {
                return _timestamp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal readonly double crc32
        {
            [DebuggerNonUserCode]
            get
            {
                return _crc32;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal readonly double frameByteCount
        {
            [DebuggerNonUserCode]
            get
            {
                return _frameByteCount;
            }
        }

        /// <summary>
        /// The constructor assigns the arguments in order and checks nothing, so NaN, infinite or
        /// negative values are stored as given.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraTaskData))]
        internal CameraTaskData(double timestamp, double crc32, double frameByteCount)
        {
            this._timestamp = timestamp;
            this._crc32 = crc32;
            this._frameByteCount = frameByteCount;
        }

        /// <summary>
        /// %+A prints the record with its field names, so all three values appear in the text.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CameraTaskData, string>>(new PrintfFormat<FSharpFunc<CameraTaskData, string>, Unit, string, string, CameraTaskData>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders lexicographically: timestamp first, then crc32 only on a tie, then
        /// frameByteCount. Example: (1, 5, 9) against (1, 7, 0) ties on timestamp, and 5 &lt; 7 on
        /// crc32 gives -1 without reading frameByteCount. When either side is NaN, none of &lt;,
        /// &gt; or == holds, so the pair falls through to the generic comparer.
        /// </summary>
        public int CompareTo(CameraTaskData obj)
        {
            int output;
            IComparer gcomp = LanguagePrimitives.GenericComparer;
            double leftSide = timestamp;
            double rightSide = obj.timestamp;
            int num = leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, leftSide, rightSide);
            output = num;
            if (output != 0)
                return output;
            // The same generic comparer is fetched again for each field, so every field uses the
            // same NaN fallback.
            gcomp = LanguagePrimitives.GenericComparer;
            leftSide = crc32;
            rightSide = obj.crc32;
            int num1 = leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, leftSide, rightSide);
            int num2 = num1;
            if (num2 != 0)
                return num2;
            gcomp = LanguagePrimitives.GenericComparer;
            leftSide = frameByteCount;
            rightSide = obj.frameByteCount;
            return leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, leftSide, rightSide);
        }

        /// <summary>
        /// Unboxes obj before comparing. A boxed value of another type throws InvalidCastException,
        /// and null throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((CameraTaskData) obj);
        }

        /// <summary>
        /// Uses the same field order as CompareTo(CameraTaskData), but NaN pairs are settled by the
        /// caller's comparer instead of the generic one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CameraTaskData cameraTaskData = (CameraTaskData) obj;
            int output;
            double leftSide = timestamp;
            double rightSide = cameraTaskData.timestamp;
            int num = leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, leftSide, rightSide);
            output = num;
            if (output != 0)
                return output;
            leftSide = crc32;
            rightSide = cameraTaskData.crc32;
            int num1 = leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, leftSide, rightSide);
            int num2 = num1;
            if (num2 != 0)
                return num2;
            leftSide = frameByteCount;
            rightSide = cameraTaskData.frameByteCount;
            return leftSide < rightSide ? -1 : leftSide > rightSide ? 1 : leftSide == rightSide ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, leftSide, rightSide);
        }

        /// <summary>
        /// Folds the fields in reverse order: frameByteCount first, then crc32, then timestamp.
        /// Each step adds the constant, the field's hash and the previous value shifted left 6 plus
        /// right 2. The first step starts from 0, so it reduces to the constant plus the hash of
        /// frameByteCount. Int arithmetic wraps on overflow here instead of throwing.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num1 = 0;
            int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.frameByteCount) + ((num1 << 6) + (num1 >> 2)));
            int num3 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.crc32) + ((num2 << 6) + (num2 >> 2)));
            int hashWithcomparerIntrinsic = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.timestamp);
            return -1640531527 + (hashWithcomparerIntrinsic + ((num3 << 6) + (num3 >> 2)));
        }

        /// <summary>
        /// Uses the generic equality comparer, so hashing without an explicit comparer matches
        /// Equals(object).
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain ==, so a NaN in any field makes this overload return false, even when a value
        /// is compared with itself.
        /// </summary>
        internal bool Equals(CameraTaskData obj, IEqualityComparer comp)
        {
            if (timestamp == obj.timestamp && crc32 == obj.crc32)
                return frameByteCount == obj.frameByteCount;
            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is CameraTaskData)
            {
                CameraTaskData cameraTaskData = (CameraTaskData)obj;
                return this.Equals(cameraTaskData, comp);
            }
            return false;
        }

        /// <summary>
        /// NaN counts as equal to NaN here, because x != x is true only for NaN. Example: two
        /// values whose timestamp is NaN and whose other fields match return true, while the
        /// comparer-taking overload returns false for the same pair.
        /// </summary>
        public bool Equals(CameraTaskData obj)
        {
            double leftSide1 = this.timestamp;
            double rightSide1 = obj.timestamp;
            bool lhsNaN1 = leftSide1 != leftSide1;
            bool rhsNaN1 = rightSide1 != rightSide1;
            if (leftSide1 == rightSide1 || lhsNaN1 & rhsNaN1)
            {
                double leftSide2 = this.crc32;
                double rightSide2 = obj.crc32;
                bool lhsNaN2 = leftSide2 != leftSide2;
                bool rhsNaN2 = rightSide2 != rightSide2;
                if (leftSide2 == rightSide2 || lhsNaN2 & rhsNaN2)
                {
                    double leftSide3 = this.frameByteCount;
                    double rightSide3 = obj.frameByteCount;
                    bool lhsNaN3 = leftSide3 != leftSide3;
                    bool rhsNaN3 = rightSide3 != rightSide3;
                    return leftSide3 == rightSide3 || lhsNaN3 & rhsNaN3;
                }
            }
            return false;
        }

        /// <summary>
        /// Null or any non-CameraTaskData object gives false. A boxed CameraTaskData is compared
        /// with the NaN-equal rule above.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CameraTaskData)
            {
                CameraTaskData cameraTaskData = (CameraTaskData)obj;
                return this.Equals(cameraTaskData);
            }
            return false;
        }
    }

    /// <summary>
    /// Closed two-case union: tag 0 is CameraNotSupported and tag 1 is MissingDaemons. The
    /// constructor is internal, so only the nested case classes derive from it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class CameraError : IEquatable<CameraError>, IStructuralEquatable, IComparable<CameraError>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CameraError _unique_CameraNotSupported = new CameraError._CameraNotSupported();

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraError))]
        [DebuggerNonUserCode]
        internal CameraError()
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static CameraError CameraNotSupported
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return CameraError._unique_CameraNotSupported;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCameraNotSupported
        {
            [DebuggerNonUserCode]
            get
            {
                return this is CameraError._CameraNotSupported;
            }
        }

        /// <summary>
        /// Each call allocates a new case holding the list reference as given; an empty list is
        /// accepted.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static CameraError NewMissingDaemons(FSharpList<DaemonType> item)
        {
          return new CameraError.MissingDaemons(item);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMissingDaemons
        {
            [DebuggerNonUserCode]
            get
            {
                return this is CameraError.MissingDaemons;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                // Tag comes from a type test, so anything that is not MissingDaemons reports 0.
                return this is CameraError.MissingDaemons ? 1 : 0;
            }
        }

        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            // Called by the DebuggerDisplay attribute to show the value in debugger windows.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CameraError, string>>(new PrintfFormat<FSharpFunc<CameraError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CameraError, string>>(new PrintfFormat<FSharpFunc<CameraError, string>, Unit, string, string, CameraError>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Null sorts before non-null, and two nulls compare equal. Different cases compare by tag
        /// difference: CameraNotSupported against MissingDaemons gives 0 - 1 = -1. Two
        /// MissingDaemons compare their lists with the generic comparer, and two CameraNotSupported
        /// values give 0.
        /// </summary>
        public int CompareTo(CameraError obj)
        {
            if (this == null)
            {
                if (obj == null)
                    return 0;
                return -1;
            }
            if (obj == null)
                return 1;
            int num1 = this is CameraError.MissingDaemons ? 1 : 0;
            CameraError cameraError = obj;
            int num2 = cameraError is CameraError.MissingDaemons ? 1 : 0;
            if (num1 != num2)
                return num1 - num2;
            if (!(this is CameraError.MissingDaemons))
                return 0;
            CameraError.MissingDaemons missingDaemons1 = (CameraError.MissingDaemons) this;
            CameraError.MissingDaemons missingDaemons2 = (CameraError.MissingDaemons) obj;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            FSharpList<DaemonType> fsharpList1 = missingDaemons1.item;
            FSharpList<DaemonType> fsharpList2 = missingDaemons2.item;
            return fsharpList1.CompareTo(fsharpList2, comparer);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for any object that is not a CameraError. Null
            // passes through and compares as null, giving 1.
            return this.CompareTo((CameraError) obj);
        }

        /// <summary>
        /// Follows the same rules as CompareTo(CameraError), except that MissingDaemons lists are
        /// compared with the caller's comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CameraError cameraError = (CameraError) obj;
            if (this == null)
            {
                if (cameraError == null)
                    return 0;
                return -1;
            }
            if (cameraError == null)
                return 1;
            int num1 = this is CameraError.MissingDaemons ? 1 : 0;
            CameraError cameraError1 = cameraError;
            int num2 = cameraError1 is CameraError.MissingDaemons ? 1 : 0;
            if (num1 != num2)
                return num1 - num2;
            if (!(this is CameraError.MissingDaemons))
                return 0;
            CameraError.MissingDaemons missingDaemons1 = (CameraError.MissingDaemons) this;
            CameraError.MissingDaemons missingDaemons2 = (CameraError.MissingDaemons) cameraError;
            FSharpList<DaemonType> fsharpList1 = missingDaemons1.item;
            FSharpList<DaemonType> fsharpList2 = missingDaemons2.item;
            return fsharpList1.CompareTo((object) fsharpList2, comp);
        }

        /// <summary>
        /// MissingDaemons hashes to the constant plus the list hash plus (1 &lt;&lt; 6) + (1
        /// &gt;&gt; 2), which is 64 + 0 = 64 extra. CameraNotSupported falls through to the final
        /// line.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
                return 0;
            if (this is CameraError.MissingDaemons)
            {
                CameraError.MissingDaemons missingDaemons = (CameraError.MissingDaemons) this;
                int num2 = 1;
                int num3 = -1640531527 + (missingDaemons.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
                return num3;
            }

            // Only non-MissingDaemons values reach this line, so it always returns 0, and every
            // CameraNotSupported shares that hash.
            return this is CameraError.MissingDaemons ? 1 : 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Different cases give false, and two CameraNotSupported give true. Two MissingDaemons
        /// compare their lists element by element with the caller's comparer.
        /// </summary>
        public bool Equals(CameraError obj, IEqualityComparer comp)
        {
            if (this == null)
                return obj == null;
            if (obj == null)
                return false;
            int num1 = this is CameraError.MissingDaemons ? 1 : 0;
            CameraError cameraError = obj;
            int num2 = cameraError is CameraError.MissingDaemons ? 1 : 0;
            if (num1 != num2)
                return false;
            return !(this is CameraError.MissingDaemons) || ((CameraError.MissingDaemons) this).item.Equals((object)((CameraError.MissingDaemons) obj).item, comp);
        }

        /// <summary>
        /// Null or a non-CameraError object gives false before any case test.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            CameraError cameraError = this;
            CameraError objTyped = obj as CameraError;
            if (objTyped == null)
                return false;
            return cameraError.Equals(objTyped, comp);
        }

        /// <summary>
        /// Follows the same case rules as the comparer overload, but the lists are compared with
        /// GenericEqualityERIntrinsic, which treats NaN as equal to NaN inside element values.
        /// </summary>
        public bool Equals(CameraError obj)
        {
            if (this == null)
                return obj == null;
            if (obj == null)
                return false;
            int num1 = this is CameraError.MissingDaemons ? 1 : 0;
            CameraError cameraError = obj;
            int num2 = cameraError is CameraError.MissingDaemons ? 1 : 0;
            if (num1 != num2)
                return false;
            if (this is CameraError.MissingDaemons)
            {
                CameraError.MissingDaemons missingDaemons1 = (CameraError.MissingDaemons) this;
                CameraError.MissingDaemons missingDaemons2 = (CameraError.MissingDaemons) obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DaemonType>>(missingDaemons1.item, missingDaemons2.item);
            }

            return true;
        }

        /// <summary>
        /// Sealed, so both cases share this equality and cannot override it.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CameraError objTyped = obj as CameraError;
            if (objTyped != null)
                return this.Equals(objTyped);
            return false;
        }

        /// <summary>
        /// Payload-free case. The only instance created in this type is the static one behind
        /// CameraNotSupported.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CameraNotSupportedDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _CameraNotSupported : CameraError
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraError))]
            [DebuggerNonUserCode]
            internal _CameraNotSupported()
            {
            }
        }

        /// <summary>
        /// Public case that carries the list of daemon types, so callers can test IsMissingDaemons
        /// and read Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(MissingDaemonsDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MissingDaemons : CameraError
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<DaemonType> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraError))]
            [DebuggerNonUserCode]
            internal MissingDaemons(FSharpList<DaemonType> item)
            {
                // Stores the list reference as given. FSharpList is immutable, so the stored value
                // cannot change later.
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<DaemonType> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for CameraNotSupported. It keeps the case but exposes no members, because
        /// the case has no payload to show.
        /// </summary>
        [SpecialName]
        internal class CameraNotSupportedDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CameraError._CameraNotSupported _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraError))]
            [DebuggerNonUserCode]
            public CameraNotSupportedDebugTypeProxy(CameraError._CameraNotSupported obj)
            {
                _obj = obj;
            }
        }

        /// <summary>
        /// Debugger view for MissingDaemons that shows only the carried Item list.
        /// </summary>
        [SpecialName]
        internal class MissingDaemonsDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CameraError.MissingDaemons _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraError))]
            [DebuggerNonUserCode]
            public MissingDaemonsDebugTypeProxy(CameraError.MissingDaemons obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public FSharpList<DaemonType> Item
            {
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class CameraDaemon
    {
        /// <summary>
        /// One receive step: ctx.Receive() yields the next DataMsg, and Bind passes it to a
        /// ReceiveHandler built with recv and ctx. The Effect the handler returns decides what the
        /// actor does next. unitArg is not read.
        /// </summary>
        internal static Effect<DataStreamer.DataMsg> receiveLoop(IActorRef<Reading> recv, Actor<DataStreamer.DataMsg> ctx, Unit unitArg)
        {
            return Akkling.ComputationExpressions.actor.Bind<DataStreamer.DataMsg>(ctx.Receive(), new CameraDaemon.ReceiveHandler(recv, ctx));
        }

        [Serializable]
        internal sealed partial class ReceiveHandler : FSharpFunc<DataStreamer.DataMsg, Effect<DataStreamer.DataMsg>>
        {
            /// <summary>
            /// These are captured when the handler is built, so that the same reading receiver and
            /// actor context are available when a message arrives.
            /// </summary>
            public IActorRef<Reading> recv;
            public Actor<DataStreamer.DataMsg> ctx;

            [DebuggerNonUserCode]
            internal ReceiveHandler(IActorRef<Reading> recv, Actor<DataStreamer.DataMsg> ctx)
            {
                this.recv = recv;
                this.ctx = ctx;
            }
        }

        [Serializable]
        internal sealed class RunActor : FSharpFunc<Actor<DataStreamer.DataMsg>, Effect<DataStreamer.DataMsg>>
        {
            /// <summary>
            /// Captures the reading receiver so that this object can be passed where only the actor
            /// context will be supplied.
            /// </summary>
            public IActorRef<Reading> recv;

            [DebuggerNonUserCode]
            internal RunActor(IActorRef<Reading> recv)
            {
                this.recv = recv;
            }

            /// <summary>
            /// Each invocation calls CameraDaemon.run with the stored recv and the context passed
            /// in, and returns its Effect unchanged.
            /// </summary>
            public override Effect<DataStreamer.DataMsg> Invoke(Actor<DataStreamer.DataMsg> ctx)
            {
                return CameraDaemon.run(recv, ctx);
            }
        }
    }
}
