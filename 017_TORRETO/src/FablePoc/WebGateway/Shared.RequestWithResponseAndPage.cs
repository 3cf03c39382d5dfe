/*
 * Models a request's lifecycle as a closed three-case value (creating, awaiting, or a response
 * carrying an item of T), and maps the Page cases to and from slide positions. Both types expose
 * an integer Tag. Every comparison, hash and equality member compares tags first, and looks at the
 * carried item only for Response, so ordering follows case order. For positions inside a slide
 * list, Page.ToSlideIndex and Page.FromSlideIndex invert each other: the same isCuvette flag and
 * Workflow tag pick one ordered list, and positions outside it map to -1 or to Error. Text output
 * goes through FSharp.Core structured formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class RequestWithResponse<T> : IEquatable<RequestWithResponse<T>>,
        IStructuralEquatable,
        IComparable<RequestWithResponse<T>>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Shared instance that every CreatingRequest call returns. The case carries no data, so
        /// one object per T suffices, though equality still goes by Tag rather than by reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RequestWithResponse<T> _unique_CreatingRequest = new _CreatingRequest();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RequestWithResponse<T> _unique_AwaitingResponse = new _AwaitingResponse();

        /// <summary>
        /// The internal constructor stops code outside the assembly from adding another subclass,
        /// which Tag would report as 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal RequestWithResponse() {}

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RequestWithResponse<T> CreatingRequest {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_CreatingRequest; }
        }

        /// <summary>
        /// Tests the runtime type, not reference identity, so any _CreatingRequest instance counts,
        /// not only the shared one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCreatingRequest {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return this is _CreatingRequest; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static RequestWithResponse<T> AwaitingResponse {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_AwaitingResponse; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAwaitingResponse {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return this is _AwaitingResponse; }
        }

        /// <summary>
        /// Each call allocates a new Response, and two responses with equal items still compare
        /// equal through Equals.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static RequestWithResponse<T> NewResponse(T item)
        {
            return new Response(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsResponse {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return this is Response; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            // Derives the tag from the runtime type in case order: Response gives 2,
            // _AwaitingResponse gives 1, and anything else, that is _CreatingRequest, gives 0.
            [global::System.Diagnostics.DebuggerNonUserCode] get {
                int num;
                if (this is Response)
                    num = 2;
                else
                    num = this is _AwaitingResponse ? 1 : 0;
                return num;
            }
        }

        /// <summary>
        /// Debugger text for the DebuggerDisplay attributes, formatting this value with the F#
        /// "%+0.8A" structured format.
        /// </summary>
        [SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RequestWithResponse<T>, string>>(
                new PrintfFormat<FSharpFunc<RequestWithResponse<T>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Renders the value with F# "%+A" structured formatting, which shows the case name and,
        /// for Response, its item.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RequestWithResponse<T>, string>>(
                new PrintfFormat<FSharpFunc<RequestWithResponse<T>, string>, Unit, string, string, RequestWithResponse<T>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by Tag first, and only for two Response values then compares their items with the
        /// F# generic comparer.
        /// </summary>
        public int CompareTo(RequestWithResponse<T> obj)
        {
            if (this != null) {
                if (obj != null) {
                    int a = Tag;
                    int b = obj.Tag;

                    // Equal tags below 2 belong to fieldless cases, so 0 is returned without
                    // looking further.
                    if (a == b) {
                        if (this is Response) {
                            var response = (Response)this;
                            var response2 = (Response)obj;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                                LanguagePrimitives.GenericComparer, response.item, response2.item);
                        }
                        return 0;
                    }
                    // Different cases compare by tag difference. For example, CreatingRequest
                    // against a Response gives 0 - 2 = -2, so creating sorts before awaiting,
                    // which sorts before any response.
                    return a - b;
                }
                // A non-null value sorts after null.
                return 1;
            }
            return obj != null ? -1 : 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type; a null obj casts fine
        /// and the typed overload returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((RequestWithResponse<T>)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(RequestWithResponse&lt;T&gt;), except that the caller's
        /// comparer decides how two Response items compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            RequestWithResponse<T> c = (RequestWithResponse<T>)obj;
            if (this != null) {
                if (c != null) {
                    int b = Tag;
                    int d = c.Tag;

                    if (b == d) {
                        if (this is Response) {
                            var response = (Response)this;
                            var response2 = (Response)c;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, response.item, response2.item);
                        }
                        return 0;
                    }
                    return b - d;
                }
                return 1;
            }
            return c != null ? -1 : 0;
        }

        /// <summary>
        /// Equal tags, plus equal items under comp for Response, give equal hashes, in step with
        /// Equals(object, IEqualityComparer).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null) {
                var num = 0;
                if (this is Response)
                {
                    var response = (Response)this;
                    num = 2;
                    var num2 = -1640531527;
                    var item = response.item;
                    // With num = 2, (2 << 6) + (2 >> 2) = 128 + 0, so the result is -1640531527 +
                    // itemHash + 128. With itemHash 5 that is -1640531394, and in the default
                    // unchecked context the sum wraps instead of throwing on overflow.
                    num = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));

                    return num;
                }
                // Fieldless cases hash to their tag, so CreatingRequest hashes to 0 and
                // AwaitingResponse to 1.
                return Tag;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to GetHashCode(IEqualityComparer) with FSharp.Core's generic equality
        /// comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or a differently typed obj. For two Response values, the item
        /// test goes through the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null) {
                RequestWithResponse<T> requestWithResponse = obj as RequestWithResponse<T>;
                if (requestWithResponse != null) {
                    int a = Tag;
                    int n2 = requestWithResponse.Tag;

                    if (a == n2) {
                        if (this is Response) {
                            var response = (Response)this;
                            var response2 = (Response)requestWithResponse;
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, response.item, response2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Uses the same tag test as the comparer overload, but compares items with FSharp.Core's
        /// equivalence-relation equality, under which a floating-point NaN equals itself.
        /// </summary>
        public bool Equals(RequestWithResponse<T> obj)
        {
            if (this != null) {
                if (obj != null) {
                    int a = Tag;
                    int n2 = obj.Tag;

                    if (a == n2) {
                        if (this is Response) {
                            var response = (Response)this;
                            var response2 = (Response)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(response.item, response2.item);
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Any argument that is not a RequestWithResponse&lt;T&gt;, including null, gives false
        /// before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            RequestWithResponse<T> requestWithResponse = obj as RequestWithResponse<T>;
            if (requestWithResponse != null) {
                return Equals(requestWithResponse);
            }
            return false;
        }

        /// <summary>
        /// Marker subclass for the creating case. It adds no state, and Tag identifies it by
        /// falling through to 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        internal class _CreatingRequest : RequestWithResponse<T>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal _CreatingRequest() {}
        }

        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        internal class _AwaitingResponse : RequestWithResponse<T>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal _AwaitingResponse() {}
        }

        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        public partial class Response : RequestWithResponse<T>
        {
            /// <summary>
            /// The response payload. It is readonly, set once by the constructor and read by the
            /// equality, hashing and comparison members.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly T item;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Response(T item)
            {
                this.item = item;
            }
        }
    }

    public sealed partial class Page : IEquatable<Page>, IStructuralEquatable, IComparable<Page>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Page cases 15 to 19 are fieldless and each is returned as a shared instance. Their Is
        /// properties test the stored tag rather than the runtime type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Page PlateSummary {
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)] get { return _unique_PlateSummary; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPlateSummary {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return Tag == 15; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Page Progress {
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)] get { return _unique_Progress; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsProgress {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return Tag == 16; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Page Results {
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)] get { return _unique_Results; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsResults {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return Tag == 17; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Page AdvancedSettings {
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)] get { return _unique_AdvancedSettings; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAdvancedSettings {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return Tag == 18; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Page Error {
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)] get { return _unique_Error; }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsError {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return Tag == 19; }
        }

        /// <summary>
        /// Returns the stored _tag, which all of Page's equality, hashing and ordering members rely
        /// on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [global::System.Diagnostics.DebuggerNonUserCode] get { return _tag; }
        }

        [SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Page, string>>(
                new PrintfFormat<FSharpFunc<Page, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Page, string>>(
                new PrintfFormat<FSharpFunc<Page, string>, Unit, string, string, Page>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Pages order by tag alone. For example, PlateSummary (15) against Error (19) gives 15 -
        /// 19 = -4.
        /// </summary>
        public int CompareTo(Page obj)
        {
            if (this != null) {
                if (obj != null) {
                    int a = _tag;
                    int b = obj._tag;
                    if (a == b) {
                        return 0;
                    }
                    return a - b;
                }
                return 1;
            }
            return obj != null ? -1 : 0;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((Page)obj);
        }

        /// <summary>
        /// The supplied comparer is never used, so the result always matches CompareTo(Page).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Page page = (Page)obj;
            if (this != null) {
                if ((Page)obj != null) {
                    int a = _tag;
                    int b = page._tag;
                    if (a == b) {
                        return 0;
                    }
                    return a - b;
                }
                return 1;
            }
            return (Page)obj != null ? -1 : 0;
        }

        /// <summary>
        /// The hash is the tag itself and ignores comp, so PlateSummary hashes to 15 and Error to
        /// 19.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this == null ? 0 : _tag;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality reduces to equal tags, and comp goes unused here as well.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null) {
                Page page = obj as Page;
                if (page != null) {
                    int a = _tag;
                    int b = page._tag;
                    return a == b;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Gives this page's position in the slide list chosen by isCuvette and workflow.Tag, or -1
        /// when the page is not in that list. The CompilationArgumentCounts attribute presents the
        /// two parameters to F# callers as separate curried arguments.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public int ToSlideIndex(bool isCuvette, Workflow workflow)
        {
            if (isCuvette) {
                // Workflow tags 1 through 4 use a six-slide cuvette list with Sample after
                // Cuvette. Tag 5 has no cuvette slides, so every page yields -1.
                switch (workflow.Tag) {
                    case 1:
                    case 2:
                    case 3:
                    case 4: {
                            if (Equals(Cuvette)) return 0;
                            if (Equals(Sample)) return 1;
                            if (Equals(Solvent)) return 2;
                            if (Equals(Temperature)) return 3;
                            if (Equals(Measurements)) return 4;
                            if (Equals(Summary)) return 5;
                            return -1;
                        }
                    case 5: {
                            return -1;
                        }
                }
                // Any other workflow tag, such as 0, leaves the switch and uses a five-slide list
                // without Sample, so Solvent sits at 1 here instead of 2.
                if (Equals(Cuvette)) return 0;
                if (Equals(Solvent)) return 1;
                if (Equals(Temperature)) return 2;
                if (Equals(Measurements)) return 3;
                if (Equals(Summary)) return 4;
                return -1;
            }
            // The plate list ignores workflow entirely. For example, PlateTemperature gives 3, and
            // a non-plate page such as Cuvette gives -1.
            if (Equals(PlateWells)) return 0;
            if (Equals(PlateReplicates)) return 1;
            if (Equals(PlateDlsProperties)) return 2;
            if (Equals(PlateTemperature)) return 3;
            if (Equals(PlateSummary)) return 4;
            return -1;
        }

        /// <summary>
        /// Reverses ToSlideIndex: the same isCuvette and workflow.Tag choose the list, and an index
        /// outside it, including a negative one, gives Error. For example, isCuvette true, tag 2
        /// and index 1 give Sample, and Sample.ToSlideIndex with that workflow gives 1 back.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static Page FromSlideIndex(bool isCuvette, int index, Workflow workflow)
        {
            if (isCuvette) {
                switch (workflow.Tag) {
                    case 1:
                    case 2:
                    case 3:
                    case 4: {
                            switch (index) {
                                case 0:
                                    return Cuvette;
                                case 1:
                                    return Sample;
                                case 2:
                                    return Solvent;
                                case 3:
                                    return Temperature;
                                case 4:
                                    return Measurements;
                                case 5:
                                    return Summary;
                                default:
                                    return Error;
                            }
                        }
                    // Tag 5 maps every index to Error, in step with ToSlideIndex returning -1 for
                    // that workflow.
                    case 5: {
                            return Error;
                        }
                }
                // Workflow tags outside 1 to 5 reach this five-slide list, where index 1 is
                // Solvent, not Sample.
                switch (index) {
                    case 0: {
                            return Cuvette;
                        }
                    case 1: {
                            return Solvent;
                        }
                    case 2: {
                            return Temperature;
                        }
                    case 3: {
                            return Measurements;
                        }
                    case 4: {
                            return Summary;
                        }
                    default: {
                            return Error;
                        }
                }
            }
            // Plate indices 0 to 4 run from PlateWells to PlateSummary in the same order
            // ToSlideIndex uses. Index 5 or -1 gives Error, and Error.ToSlideIndex then gives -1.
            switch (index) {
                case 0: {
                        return PlateWells;
                    }
                case 1: {
                        return PlateReplicates;
                    }
                case 2: {
                        return PlateDlsProperties;
                    }
                case 3: {
                        return PlateTemperature;
                    }
                case 4: {
                        return PlateSummary;
                    }
                default: {
                        return Error;
                    }
            }
        }

        /// <summary>
        /// Two Page values are equal exactly when their tags match, so a shared instance and any
        /// other Page with the same tag are interchangeable.
        /// </summary>
        public bool Equals(Page obj)
        {
            if (this != null) {
                if (obj != null) {
                    int a = _tag;
                    int b = obj._tag;
                    return a == b;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null and non-Page arguments give false, and a Page goes on to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is Page page) {
                return Equals(page);
            }
            return false;
        }
    }
}
