/*
 * Gives the shared client–server contract types their value semantics and builds result file
 * names. The ExportStoreRequestMsg helpers switch on the message's case tag, cast both operands to
 * that case and compare only the fields that case carries. The TurbidityCalibration helpers and
 * the CumulantsResults and RawResultDataPoint records all hash their fields with the same
 * shift-and-add combining step, starting from zero and taking the fields in reverse declaration
 * order. Record equality is checked two ways: the comparer-taking overloads use plain ==, so a NaN
 * never matches, while the typed Equals overloads count two NaNs as equal. PeakValue exposes
 * read-only fields through properties.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {

    /// <summary>
    /// These definitions are shared between the Fable and .NET sides of the application. They are primarily used to define the contract between the client and server.
    /// They are all compiled with the F# compiler, but the regular FSharp.Core.dll won't work in the browser! The Fable compiler uses its own FSharp.Core.dll that is
    /// optimized for use in a browser context.
    /// </summary>
    public static partial class Shared {

        /// <summary>
        /// Precondition: that must be the same union case as thisMsg, because each branch casts
        /// both operands to thisMsg's case and a mismatched case throws InvalidCastException
        /// instead of returning false. The comparer comp is used only for the optional
        /// UsernameAndPassword fields, and unitVar is not read.
        /// </summary>
        internal static bool exportStoreRequestMsgEqualsWithComparer(ExportStoreRequestMsg thisMsg, ExportStoreRequestMsg that, IEqualityComparer comp, Unit unitVar) {
            // Each branch compares only the fields of one case, so every new case with fields
            // needs its own branch here and in exportStoreRequestMsgEquals, or it falls into the
            // default.
            switch (thisMsg.Tag) {
                case ExportStoreRequestMsg.Tags.ExportToDrive: {
                    ExportStoreRequestMsg.ExportToDrive self = (ExportStoreRequestMsg.ExportToDrive)thisMsg;
                    ExportStoreRequestMsg.ExportToDrive other = (ExportStoreRequestMsg.ExportToDrive)that;
                    // string.Equals is ordinal and treats two nulls as equal. The && chain stops
                    // at the first differing field, so the cheaper checks that follow are skipped
                    // once a name differs.
                    return string.Equals(self._experimentName, other._experimentName)
                        && self._experimentId == other._experimentId
                        && string.Equals(self._driveName, other._driveName)
                        && self._replace == other._replace;
                }

                case ExportStoreRequestMsg.Tags.SetNetworkExportEnabled:
                    return ((ExportStoreRequestMsg.SetNetworkExportEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetNetworkExportEnabled)that).item;

                case ExportStoreRequestMsg.Tags.SetUSBSaveEnabled:
                    return ((ExportStoreRequestMsg.SetUSBSaveEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetUSBSaveEnabled)that).item;

                case ExportStoreRequestMsg.Tags.SetNetworkExportLocation: {
                    ExportStoreRequestMsg.SetNetworkExportLocation self = (ExportStoreRequestMsg.SetNetworkExportLocation)thisMsg;
                    ExportStoreRequestMsg.SetNetworkExportLocation other = (ExportStoreRequestMsg.SetNetworkExportLocation)that;
                    // The optional credentials go through the supplied comparer, so None equals
                    // None, and a Some on one side only never equals the other.
                    return string.Equals(self._location, other._location)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, self._usernameAndPassword, other._usernameAndPassword);
                }

                case ExportStoreRequestMsg.Tags.SetUSBAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetUSBAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetUSBAutoDeleteEnabled)that).item;

                case ExportStoreRequestMsg.Tags.SetQRAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetQRAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetQRAutoDeleteEnabled)that).item;

                case ExportStoreRequestMsg.Tags.SetQRDownloadEnabled:
                    return ((ExportStoreRequestMsg.SetQRDownloadEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetQRDownloadEnabled)that).item;

                case ExportStoreRequestMsg.Tags.SetNetworkExportAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled)that).item;

                case ExportStoreRequestMsg.Tags.ValidateNetworkExportLocation: {
                    ExportStoreRequestMsg.ValidateNetworkExportLocation self = (ExportStoreRequestMsg.ValidateNetworkExportLocation)thisMsg;
                    ExportStoreRequestMsg.ValidateNetworkExportLocation other = (ExportStoreRequestMsg.ValidateNetworkExportLocation)that;
                    return string.Equals(self._location, other._location)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, self._usernameAndPassword, other._usernameAndPassword);
                }

                case ExportStoreRequestMsg.Tags.EnableMobile:
                    return ((ExportStoreRequestMsg.EnableMobile)thisMsg)._enable == ((ExportStoreRequestMsg.EnableMobile)that)._enable;

                case ExportStoreRequestMsg.Tags.SizeAsDiameter:
                    return ((ExportStoreRequestMsg.SizeAsDiameter)thisMsg).item == ((ExportStoreRequestMsg.SizeAsDiameter)that).item;

                // Any tag without a branch, which includes cases that carry no fields, counts as
                // equal once the tags are known to match.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Mirrors exportStoreRequestMsgEquals WithComparer case by case, with the same
        /// precondition that obj has thisMsg's case. The one difference is that the credential
        /// options are compared with GenericEqualityERIntrinsic, which uses equivalence-relation
        /// semantics and takes no comparer.
        /// </summary>
        internal static bool exportStoreRequestMsgEquals(ExportStoreRequestMsg thisMsg, ExportStoreRequestMsg obj, Unit unitVar) {
            switch (thisMsg.Tag) {
                case ExportStoreRequestMsg.Tags.ExportToDrive: {
                    ExportStoreRequestMsg.ExportToDrive self = (ExportStoreRequestMsg.ExportToDrive)thisMsg;
                    ExportStoreRequestMsg.ExportToDrive other = (ExportStoreRequestMsg.ExportToDrive)obj;
                    return string.Equals(self._experimentName, other._experimentName)
                        && self._experimentId == other._experimentId
                        && string.Equals(self._driveName, other._driveName)
                        && self._replace == other._replace;
                }

                case ExportStoreRequestMsg.Tags.SetNetworkExportEnabled:
                    return ((ExportStoreRequestMsg.SetNetworkExportEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetNetworkExportEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.SetUSBSaveEnabled:
                    return ((ExportStoreRequestMsg.SetUSBSaveEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetUSBSaveEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.SetNetworkExportLocation: {
                    ExportStoreRequestMsg.SetNetworkExportLocation self = (ExportStoreRequestMsg.SetNetworkExportLocation)thisMsg;
                    ExportStoreRequestMsg.SetNetworkExportLocation other = (ExportStoreRequestMsg.SetNetworkExportLocation)obj;
                    // Location is compared first, so a differing location returns false before the
                    // option comparison runs.
                    return string.Equals(self._location, other._location)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<UsernameAndPassword>>(self._usernameAndPassword, other._usernameAndPassword);
                }

                case ExportStoreRequestMsg.Tags.SetUSBAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetUSBAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetUSBAutoDeleteEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.SetQRAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetQRAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetQRAutoDeleteEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.SetQRDownloadEnabled:
                    return ((ExportStoreRequestMsg.SetQRDownloadEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetQRDownloadEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.SetNetworkExportAutoDeleteEnabled:
                    return ((ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled)thisMsg).item == ((ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled)obj).item;

                case ExportStoreRequestMsg.Tags.ValidateNetworkExportLocation: {
                    ExportStoreRequestMsg.ValidateNetworkExportLocation self = (ExportStoreRequestMsg.ValidateNetworkExportLocation)thisMsg;
                    ExportStoreRequestMsg.ValidateNetworkExportLocation other = (ExportStoreRequestMsg.ValidateNetworkExportLocation)obj;
                    return string.Equals(self._location, other._location)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<UsernameAndPassword>>(self._usernameAndPassword, other._usernameAndPassword);
                }

                case ExportStoreRequestMsg.Tags.EnableMobile:
                    return ((ExportStoreRequestMsg.EnableMobile)thisMsg)._enable == ((ExportStoreRequestMsg.EnableMobile)obj)._enable;

                case ExportStoreRequestMsg.Tags.SizeAsDiameter:
                    return ((ExportStoreRequestMsg.SizeAsDiameter)thisMsg).item == ((ExportStoreRequestMsg.SizeAsDiameter)obj).item;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Produces a hash that matches turbidityCalibrationEqualsWithComparer. Every field in that
        /// equality check, including all three arrays, goes through the comparer c, so equal
        /// calibrations hash alike.
        /// </summary>
        internal static int turbidityCalibrationHashWithComparer(IEqualityComparer c, TurbidityCalibration turbidityCalibration, Unit unitVar) {
            // Folding starts from zero, and each step replaces num with the constant plus the
            // field hash plus (num << 6) + (num >> 2). Arithmetic wraps in an unchecked context,
            // and >> on int is a sign-extending shift.
            int num = 0;
            // Worked step: with num = 0, both shift terms are 0, so num becomes -1640531527 +
            // hash(byf). The next field then mixes in that value shifted left by 6 and right by 2,
            // which makes the result depend on field order.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool[]>(c, turbidityCalibration.byf) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(c, turbidityCalibration.bye) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(c, turbidityCalibration.byd) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(c, turbidityCalibration.byc) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(c, turbidityCalibration.byb) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(c, turbidityCalibration.bya) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(c, turbidityCalibration.bxz) + ((num << 6) + (num >> 2)));
            // The last field, bxy, is folded in and the result returned without going back to num.
            // The order byf down to bxy is the reverse of the order that the equality check reads.
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(c, turbidityCalibration.bxy) + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// A null obj, or an obj of another type, gives false through the as-cast instead of
        /// throwing. unitVar is not read.
        /// </summary>
        internal static bool turbidityCalibrationEqualsWithComparer(TurbidityCalibration self, object obj, IEqualityComparer c, Unit unitVar) {
            TurbidityCalibration turbidityCalibration = obj as TurbidityCalibration;
            if (turbidityCalibration != null) {
                // The five doubles use plain ==, so a NaN in any of them makes the calibrations
                // unequal. Only the arrays go through comparer c, and they are checked last, after
                // the cheap scalar tests.
                if (self.bxy == turbidityCalibration.bxy && self.bxz == turbidityCalibration.bxz && self.bya == turbidityCalibration.bya && self.byb == turbidityCalibration.byb && self.byc == turbidityCalibration.byc && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(c, self.byd, turbidityCalibration.byd) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(c, self.bye, turbidityCalibration.bye)) {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool[]>(c, self.byf, turbidityCalibration.byf);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// This will be added to the suffix of the file name (before .zip) for the download url.
        /// </summary>
        public static string makeResultName(Workflow workflow, DateTime time) {
            // Custom format with literal underscores and hyphens, giving an underscore, a
            // four-digit year, month and day, another underscore, and then the 24-hour hour,
            // minute and second, all zero-padded. The caller's DateTime is used unchanged, with no
            // conversion to another time zone.
            string dtStr = time.ToString("_yyyy-MM-dd_HH-mm-ss");
            string base_;
            // Each listed workflow tag has a fixed prefix, and the timestamp suffix follows it
            // directly. ElsAndParticleConcentration, for example, yields "PC+ZP" followed by the
            // suffix.
            switch (workflow.Tag) {
                case Workflow.Tags.MolarMass: base_ = "Mw" + dtStr; return base_;
                case Workflow.Tags.ParticleConcentration: base_ = "PC" + dtStr; return base_;
                case Workflow.Tags.Els: base_ = "ZP" + dtStr; return base_;
                case Workflow.Tags.ElsAndParticleConcentration: base_ = "PC+ZP" + dtStr; return base_;
                case Workflow.Tags.PlateSls: base_ = "SLS" + dtStr; return base_;
                // Every workflow tag not listed above, whatever case it is, falls back to the
                // "Size" prefix.
                default: base_ = "Size" + dtStr; return base_;
            }
        }

        /// <summary>
        /// Data structure for the results from the cumulants analysis in the regularization algorithm
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CumulantsResults : IEquatable<CumulantsResults>, IStructuralEquatable, IComparable<CumulantsResults>, IComparable, IStructuralComparable {
            /// <summary>
            /// The comparer comp is not used here. All three fields are compared with plain ==, so
            /// a record holding NaN is never equal under this overload, even to itself, unlike the
            /// typed Equals below.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                if (this != null) {
                    CumulantsResults other = obj as CumulantsResults;
                    if (other != null) {
                        // Radius is checked first, and a mismatch returns false before diffCoeff
                        // and percentPolyD are read.
                        if (_radius == other._radius) {
                            return _diffCoeff == other._diffCoeff && _percentPolyD == other._percentPolyD;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// The typed equality used by Equals(object) and IEquatable. It compares radius,
            /// diffCoeff and percentPolyD in that order and returns false at the first field that
            /// differs.
            /// </summary>
            public bool Equals(CumulantsResults obj) {
                if (this != null) {
                    if (obj != null) {
                        double num = _radius;
                        double num2 = obj._radius;
                        // num != num holds only for NaN, so a field matches when the values are
                        // equal or both are NaN. Example: NaN against NaN passes, while 1.0
                        // against NaN fails.
                        if (num == num2 || (num != num && num2 != num2)) {
                            num = _diffCoeff;
                            num2 = obj._diffCoeff;
                            if (num == num2 || (num != num && num2 != num2)) {
                                num = _percentPolyD;
                                num2 = obj._percentPolyD;
                                if (num == num2 || (num != num && num2 != num2)) {
                                    return true;
                                }
                                return false;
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
            /// A null obj, or an obj of another type, returns false before the typed overload is
            /// reached.
            /// </summary>
            public override bool Equals(object obj) {
                CumulantsResults obj2 = obj as CumulantsResults;
                if (obj2 != null) {
                    return Equals(obj2);
                }
                return false;
            }

            /// <summary>
            /// The explicit cast throws InvalidCastException when obj is not a CumulantsResults,
            /// and a null obj returns 1, which sorts nulls first. The field-by-field ordering is
            /// delegated to Shared.bjt along with comp.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                CumulantsResults cumulantsResults = (CumulantsResults)obj;
                if (this != null) {
                    if (cumulantsResults != null) {
                        return Shared.bjt(comp, this, cumulantsResults, null);
                    }
                    return 1;
                }
                if (cumulantsResults != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// A null argument compares as 1. Otherwise Shared.bjs decides the order, without a
            /// comparer.
            /// </summary>
            public int CompareTo(CumulantsResults obj) {
                if (this != null) {
                    if (obj != null) {
                        return Shared.bjs(this, obj, null);
                    }
                    return 1;
                }
                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The cast passes null through, so a null obj reaches the typed overload and yields 1.
            /// A non-null obj of another type throws.
            /// </summary>
            public int CompareTo(object obj) {
                CumulantsResults y = (CumulantsResults)obj;
                return CompareTo(y);
            }

            /// <summary>
            /// Folds percentPolyD, then diffCoeff, then radius with the same combining step as the
            /// calibration hash. Each field hash comes from comp, so values that comp treats as
            /// equal must also hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    // Starting from num = 0, this step gives -1640531527 + hash(percentPolyD).
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _percentPolyD) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _diffCoeff) + ((num << 6) + (num >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _radius) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the parameterless hash follows the same
            /// combining route as the structural one.
            /// </summary>
            public override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Formats the record with F#'s %+A structured printing, showing its field names and
            /// values.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CumulantsResults, string>>(new PrintfFormat<FSharpFunc<CumulantsResults, string>, Unit, string, string, CumulantsResults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// The CompilationMapping indices 0 to 2 record the field order, and they match the
            /// constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double radius {
                get {
                    return _radius;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double diffCoeff {
                get {
                    return _diffCoeff;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double percentPolyD {
                get {
                    return _percentPolyD;
                }
            }

            /// <summary>
            /// Stores the three doubles as given, with no range or NaN checks. The fields are
            /// readonly, so an instance never changes after construction.
            /// </summary>
            public CumulantsResults(double radius, double diffCoeff, double percentPolyD) {
                _radius = radius;
                _diffCoeff = diffCoeff;
                _percentPolyD = percentPolyD;
            }

            /// <summary>
            /// Backing fields are internal so that helpers in Shared can read them directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _radius;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _diffCoeff;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _percentPolyD;
        }

        /// <summary>
        /// Data structure for results from the regularization algorithm
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class RawResultDataPoint : IEquatable<RawResultDataPoint>, IStructuralEquatable, IComparable<RawResultDataPoint>, IComparable, IStructuralComparable {
            /// <summary>
            /// Compares pctIntensity, pctMass, pctNumber, decayTime and radius in that order with
            /// plain ==, and returns false at the first mismatch. The comparer is ignored, and a
            /// NaN in any field makes this overload report inequality.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                if (this != null) {
                    RawResultDataPoint other = obj as RawResultDataPoint;
                    if (other != null) {
                        if (_pctIntensity == other._pctIntensity) {
                            if (_pctMass == other._pctMass) {
                                if (_pctNumber == other._pctNumber) {
                                    if (_decayTime == other._decayTime) {
                                        return _radius == other._radius;
                                    }
                                    return false;
                                }
                                return false;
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
            /// Only pctIntensity is checked inline, with both-NaN counting as equal. The remaining
            /// fields are left to Shared.bjy.
            /// </summary>
            public bool Equals(RawResultDataPoint obj) {
                if (this != null) {
                    if (obj != null) {
                        double num = _pctIntensity;
                        double num2 = obj._pctIntensity;
                        if (num == num2 || (num != num && num2 != num2)) {
                            // Reached only when pctIntensity matched, so bjy's result alone
                            // decides the outcome.
                            return Shared.bjy(this, obj, null);
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            public override bool Equals(object obj) {
                RawResultDataPoint obj2 = obj as RawResultDataPoint;
                if (obj2 != null) {
                    return Equals(obj2);
                }
                return false;
            }

            /// <summary>
            /// Unlike CumulantsResults, this does not return 1 for a null obj itself. Both the raw
            /// obj and its cast are handed to Shared.bjx with the comparer. A non-null obj of
            /// another type still throws at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                RawResultDataPoint rawResultDataPoint = (RawResultDataPoint)obj;
                if (this != null) {
                    return Shared.bjx(comp, this, obj, rawResultDataPoint, null);
                }
                if (rawResultDataPoint != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The argument is passed to Shared.bjv even when it is null, so how a null sorts is
            /// left to bjv.
            /// </summary>
            public int CompareTo(RawResultDataPoint obj) {
                if (this != null) {
                    return Shared.bjv(this, obj, null);
                }
                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// A null obj casts to null and flows into the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                RawResultDataPoint y = (RawResultDataPoint)obj;
                return CompareTo(y);
            }

            /// <summary>
            /// Folds radius, decayTime, pctNumber, pctMass and pctIntensity in that order, the
            /// reverse of field declaration, using the same shift-and-add step as the other hashes
            /// here.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    // With num = 0, the first step yields -1640531527 + hash(radius).
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _radius) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _decayTime) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _pctNumber) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _pctMass) + ((num << 6) + (num >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _pctIntensity) + ((num << 6) + (num >> 2)));
                }
                return 0;
            }

            public override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RawResultDataPoint, string>>(new PrintfFormat<FSharpFunc<RawResultDataPoint, string>, Unit, string, string, RawResultDataPoint>("%+A")).Invoke(this);
            }

            /// <summary>
            /// PercentIntensity -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double pctIntensity {
                get {
                    return _pctIntensity;
                }
            }

            /// <summary>
            /// Percentage by Mass (vs. particle count)  -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double pctMass {
                get {
                    return _pctMass;
                }
            }

            /// <summary>
            /// Percent by Number -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double pctNumber {
                get {
                    return _pctNumber;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double decayTime {
                get {
                    return _decayTime;
                }
            }

            /// <summary>
            /// Signifies the mean diameter -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double radius {
                get {
                    return _radius;
                }
            }

            /// <summary>
            /// Parameter order matches the CompilationMapping indices 0 to 4. No check is made that
            /// the percentages fall in any range.
            /// </summary>
            public RawResultDataPoint(double pctIntensity, double pctMass, double pctNumber, double decayTime, double radius) {
                _pctIntensity = pctIntensity;
                _pctMass = pctMass;
                _pctNumber = pctNumber;
                _decayTime = decayTime;
                _radius = radius;
            }

            /// <summary>
            /// Internal readonly storage, read directly by Shared's helper methods and by the
            /// equality and hash code above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _pctIntensity;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _pctMass;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _pctNumber;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _decayTime;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _radius;
        }

        [Serializable]
        public sealed partial class PeakValue : IEquatable<PeakValue>, IStructuralEquatable, IComparable<PeakValue>, IComparable, IStructuralComparable {

            /// <summary>
            /// PercentIntensity -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double pctIntensity {
                get {
                    return bnk;
                }
            }

            /// <summary>
            /// Percentage by Mass (vs. particle count) -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double pctMass {
                get {
                    return bnl;
                }
            }

            /// <summary>
            /// Percent by Number  -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double pctNumber {
                get {
                    return bnm;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double decayTime {
                get {
                    return bnn;
                }
            }

            /// <summary>
            /// Signifies the mean diameter -------
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double radius {
                get {
                    return bno;
                }
            }

            /// <summary>
            /// An int field at mapping index 5, read from bnp.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public int firstRawDataIndex {
                get {
                    return bnp;
                }
            }

            /// <summary>
            /// An int field at mapping index 6, read from bnq.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public int numRawDataPoints {
                get {
                    return bnq;
                }
            }

            /// <summary>
            /// The fields bnk to bnq back the seven properties in mapping order 0 to 6.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bnk;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bnl;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bnm;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bnn;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bno;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int bnp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int bnq;

            /// <summary>
            /// bnr is a readonly double with no property over it in this class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double bnr;
        }
    }
}
