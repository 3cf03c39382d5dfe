/*
 * Gives each kind of daemon a fixed set of cases and converts them to and from integer indices,
 * and supplies two ordering routines for SliceElement records. DaemonType holds a readonly tag:
 * cases 0 to 16 are shared instances built once, and a separate Other instance carries any index
 * without a named case. daemonTypeToIndex and daemonTypeFromIndex are near inverses over the same
 * index table. Index 42 is shared by two cases, so decoding it needs the isMainDaemon flag. The
 * comparers order elements field by field: name, then count, then size, then index, and stop at
 * the first difference.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace TORRETO.DynamoCore.Daemon
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DaemonTypes
    {
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class DaemonType : IEquatable<DaemonType>, IStructuralEquatable, IComparable<DaemonType>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Keeps this type's fields, properties and nested types from being removed by
            /// trimming, because they may be reached only through reflection.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(DaemonType))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal DaemonType(int _tag)
            {
                // The tag alone tells the cases apart; every Is* property and Tag read this value.
                this._tag = _tag;
            }
            
            /// <summary>
            /// Each case without data returns the same static instance every time, so no allocation
            /// happens here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static DaemonType NanostarControl { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_NanostarControl; } }
            /// <summary>
            /// Every Is* check is a plain comparison of the stored tag with that case's position,
            /// so adding or reordering cases means changing these constants and the static
            /// constructors to match.
            /// </summary>
            public bool IsNanostarControl { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 0; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static DaemonType NanostarEos { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_NanostarEos; } }
            public bool IsNanostarEos { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 1; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static DaemonType Nanostar2Neon { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Nanostar2Neon; } }
            public bool IsNanostar2Neon { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 2; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static DaemonType ZetaStarNeon { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_ZetaStarNeon; } }
            public bool IsZetaStarNeon { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 3; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static DaemonType Dls { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_Dls; } }
            public bool IsDls { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 4; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static DaemonType OS { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get { return _unique_OS; } }
            public bool IsOS { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 5; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            public static DaemonType WAR { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get { return _unique_WAR; } }
            public bool IsWAR { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 6; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static DaemonType HeleosEos { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get { return _unique_HeleosEos; } }
            public bool IsHeleosEos { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 7; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            public static DaemonType DawnNeon { [CompilationMapping(SourceConstructFlags.UnionCase, 8)] get { return _unique_DawnNeon; } }
            public bool IsDawnNeon { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 8; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            public static DaemonType UltradawnNeon { [CompilationMapping(SourceConstructFlags.UnionCase, 9)] get { return _unique_UltradawnNeon; } }
            public bool IsUltradawnNeon { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 9; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            public static DaemonType HplcControl { [CompilationMapping(SourceConstructFlags.UnionCase, 10)] get { return _unique_HplcControl; } }
            public bool IsHplcControl { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 10; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            public static DaemonType HplcConnectControl { [CompilationMapping(SourceConstructFlags.UnionCase, 11)] get { return _unique_HplcConnectControl; } }
            public bool IsHplcConnectControl { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 11; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            public static DaemonType HplcDawnControl { [CompilationMapping(SourceConstructFlags.UnionCase, 12)] get { return _unique_HplcDawnControl; } }
            public bool IsHplcDawnControl { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 12; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            public static DaemonType Atlas { [CompilationMapping(SourceConstructFlags.UnionCase, 13)] get { return _unique_Atlas; } }
            public bool IsAtlas { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 13; } }

            /// <summary>
            /// WPRControl and PR both encode to index 42, and daemonTypeFromIndex separates them
            /// only by its isMainDaemon argument.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            public static DaemonType WPRControl { [CompilationMapping(SourceConstructFlags.UnionCase, 14)] get { return _unique_WPRControl; } }
            public bool IsWPRControl { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 14; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            public static DaemonType PR { [CompilationMapping(SourceConstructFlags.UnionCase, 15)] get { return _unique_PR; } }
            public bool IsPR { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 15; } }

            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            public static DaemonType Camera { [CompilationMapping(SourceConstructFlags.UnionCase, 16)] get { return _unique_Camera; } }
            public bool IsCamera { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 16; } }

            /// <summary>
            /// Unlike the named cases, this allocates a new Other on each call and keeps the raw
            /// index in it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            public static DaemonType NewOther(int item)
            {
                return new DaemonType.Other(item);
            }
            /// <summary>
            /// Position 17 follows the 17 named cases (0 to 16); Other's own constructor is
            /// expected to store this tag.
            /// </summary>
            public bool IsOther { [System.Diagnostics.DebuggerNonUserCode] get { return this._tag == 17; } }

            /// <summary>
            /// Tag is the case's position, not its external index: Dls has tag 4 but index 5, and
            /// HplcDawnControl has tag 12 but index 2097.
            /// </summary>
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            /// <summary>
            /// Readonly and set only in the constructor, so an instance cannot change case after it
            /// is created.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// These shared instances are created in static initialisation, once per case, and the
            /// public case properties return them.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_NanostarControl = new DaemonType(0);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_NanostarEos = new DaemonType(1);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_Nanostar2Neon = new DaemonType(2);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_ZetaStarNeon = new DaemonType(3);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_Dls = new DaemonType(4);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_OS = new DaemonType(5);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_WAR = new DaemonType(6);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_HeleosEos = new DaemonType(7);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_DawnNeon = new DaemonType(8);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_UltradawnNeon = new DaemonType(9);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_HplcControl = new DaemonType(10);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_HplcConnectControl = new DaemonType(11);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_HplcDawnControl = new DaemonType(12);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_Atlas = new DaemonType(13);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_WPRControl = new DaemonType(14);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_PR = new DaemonType(15);
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DaemonType _unique_Camera = new DaemonType(16);
        }

        /// <summary>
        /// Maps a case to its external index by testing the cases in declaration order; a null
        /// daemon fails with a NullReferenceException on the first test.
        /// </summary>
        public static int daemonTypeToIndex(DaemonType daemon)
        {
            if(daemon.IsNanostarControl){
                // NanostarControl and NanostarEos share index 18, and daemonTypeFromIndex(18, _)
                // returns NanostarControl.
                return 18;
            } else if(daemon.IsNanostarEos){
                return 18;
            } else if(daemon.IsNanostar2Neon){
                return 40;
            } else if(daemon.IsZetaStarNeon) {
                return 41;
            } else if(daemon.IsDls) {
                return 5;
            } else if(daemon.IsOS) {
                return 29;
            } else if(daemon.IsWAR) {
                return 27;
            } else if(daemon.IsHeleosEos){
                return 6;
            } else if(daemon.IsDawnNeon) {
                return 31;
            } else if(daemon.IsUltradawnNeon) {
                return 38;
            } else if(daemon.IsHplcControl){
                return 26;
            } else if(daemon.IsHplcConnectControl){
                // The two Hplc variants use indices well above the rest (97 and 2097), and
                // decoding must keep them distinct from HplcControl's 26.
                return 97;
            } else if(daemon.IsHplcDawnControl){
                return 2097;
            } else if(daemon.IsAtlas) {
                return 24;
            } else if(daemon.IsWPRControl) {
                // Both WPRControl and PR give 42; decoding 42 with isMainDaemon true gives
                // WPRControl, and with false gives PR.
                return 42;
            } else if(daemon.IsPR) {
                return 42;
            } else if(daemon.IsCamera) {
                return 23;
            } else {
                // Reached only when no named tag matched. The cast throws InvalidCastException if
                // the instance is not an Other. An Other made with a known index, such as
                // NewOther(5), encodes to 5, which decodes back as Dls.
                var other = (DaemonType.Other)daemon;
                return other.item;
            }
        }

        /// <summary>
        /// The argument counts mark two separate argument groups, so F# callers see this function
        /// as curried over index and isMainDaemon.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static DaemonType daemonTypeFromIndex(int index, bool isMainDaemon)
        {
            // Maps each known index to its shared case instance; the flag only matters for 42.
            switch (index)
            {
                case 5:
                    return DaemonType.Dls;
                case 6:
                    return DaemonType.HeleosEos;
                // 18 always decodes to NanostarControl, whichever of the two cases that share it
                // produced the index.
                case 18:
                    return DaemonType.NanostarControl;
                case 23:
                    return DaemonType.Camera;
                case 24:
                    return DaemonType.Atlas;
                case 26:
                    return DaemonType.HplcControl;
                case 27:
                    return DaemonType.WAR;
                case 29:
                    return DaemonType.OS;
                case 31:
                    return DaemonType.DawnNeon;
                case 38:
                    return DaemonType.UltradawnNeon;
                case 40:
                    return DaemonType.Nanostar2Neon;
                case 41:
                    return DaemonType.ZetaStarNeon;
                case 42:
                    // Example: daemonTypeFromIndex(42, true) returns WPRControl, and
                    // daemonTypeFromIndex(42, false) returns PR.
                    return isMainDaemon ? DaemonType.WPRControl : DaemonType.PR;
                case 97:
                    return DaemonType.HplcConnectControl;
                case 2097:
                    return DaemonType.HplcDawnControl ;
                default:
                    // Any unlisted index, including negative ones, becomes a new Other holding it,
                    // so decoding never fails.
                    return DaemonType.NewOther(index);
            }
        }

        /// <summary>
        /// Orders two SliceElements by name (ordinal), then count, then size, then index. It
        /// returns the first non-zero result, or 0 when all four match, and a null obj sorts before
        /// this_.
        /// </summary>
        internal static int eeb(SliceElement this_, SliceElement obj, Unit unitVar)
        {
            // A null obj returns 1, so a non-null element sorts after null; a null this_ throws
            // instead.
            if (obj != null)
            {
                int res;
                // Ordinal comparison uses raw character codes, with no culture or case folding. It
                // may return any negative or positive int, not only -1 or 1, and treats a null
                // name as less than any non-null name.
                res = string.CompareOrdinal(this_.name, obj.name);
                if (res < 0) return res;
                if (res > 0) return res;
                var thisIndex = this_.count;
                var objd = obj.count;
                // Turns the count comparison into -1, 0 or 1 without subtracting, so large values
                // cannot overflow. For example, counts 3 and 7 give 0 - 1 = -1.
                var diff = ((thisIndex > objd) ? 1 : 0) - ((thisIndex < objd) ? 1 : 0);
                if (diff < 0) return diff;
                if (diff > 0) return diff;
                var thisFrom = this_.size;
                objd = obj.size;
                // Size is compared only when names and counts are equal. For example, sizes 10 and
                // 4 give 1 - 0 = 1.
                var res2 = ((thisFrom > objd) ? 1 : 0) - ((thisFrom < objd) ? 1 : 0);
                if (res2 < 0) return res2;
                if (res2 > 0) return res2;
                var thisTo = this_.index;
                objd = obj.index;
                var res3 = ((thisTo > objd) ? 1 : 0) - ((thisTo < objd) ? 1 : 0);
                // The last field decides the order when all others match; equal index values make
                // the two elements compare as 0.
                return (res3 < 0 ? res3 : res3 > 0 ? res3 : 0);
            }
            else
                return 1;
        }

        /// <summary>
        /// Same four-field ordering as eeb, but takes the other element both as object and as a
        /// typed SliceElement.
        /// </summary>
        internal static int eec(SliceElement this_, object obj, SliceElement objTemp, Unit unitVar)
        {
            // obj is cast only for the null test, so a non-SliceElement obj throws
            // InvalidCastException here. The field comparisons that follow read objTemp, not obj.
            if ((SliceElement)obj != null)
            {
                // From here the steps match eeb: name first, then count, size and index, each
                // giving -1, 0 or 1 except the name step, which may give any signed value.
                var res = string.CompareOrdinal(this_.name, objTemp.name);
                if (res < 0) return res;
                if (res > 0) return res;
                var thisIndex = this_.count;
                var objIndex = objTemp.count;
                // Example: if objTemp.count is 2 and this_.count is 5, the result is 1 - 0 = 1,
                // and size and index are never read.
                var diff = ((thisIndex > objIndex) ? 1 : 0) - ((thisIndex < objIndex) ? 1 : 0);
                if (diff < 0) return diff;
                if (diff > 0) return diff;
                var thisFrom = this_.size;
                var objd = objTemp.size;
                var res2 = ((thisFrom > objd) ? 1 : 0) - ((thisFrom < objd) ? 1 : 0);
                if (res2 < 0) return res2;
                if (res2 > 0) return res2;
                var thisTo = this_.index;
                var objd2 = objTemp.index;
                var res3 = ((thisTo > objd2) ? 1 : 0) - ((thisTo < objd2) ? 1 : 0);
                return (res3 < 0 ? res3 : res3 > 0 ? res3 : 0);
            }
            else
                return 1;
        }
    }
}
