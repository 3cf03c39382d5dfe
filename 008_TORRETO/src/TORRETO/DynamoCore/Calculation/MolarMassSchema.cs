/*
 * Defines the two immutable input records for the molar mass calculations and a list of molecular
 * model names for choosing a model. MwNoRhInput holds the eight values that CalcMwNoRh takes, in
 * the same order. MwWithRhInput holds the first nine values of CalcMwWithRh in that order, plus
 * three intensity fields. Both records do equality, hashing and ordering by hand. Their members
 * pass to static helpers in MolarMass that fold fixed field arrays through the F# generic comparer
 * and hasher, so equal records hash alike and sort by field order. The records are immutable after
 * construction, so one instance can be shared and used as a cache key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace TORRETO.DynamoCore.Calculation
{ 
    /// <summary>
    ///  Dynamo module for calculating molar mass
    ///  from intensity measurements
    /// </summary>
    public static partial class MolarMass
    {
        /// <summary>
        /// Built once from the keys of Private.rgModelNameMap. An F# Map lists its pairs sorted by
        /// key, and string keys compare ordinally, so the result is Hollow Sphere, Num Values,
        /// Random Coil, the three Regular Star entries, then Sphere. Because of this, a name's
        /// position in the list is not its model value: "Sphere" is at position 6 but maps to 1.
        /// Every key is included, "Num Values" as well.
        /// </summary>
        private static readonly FSharpList<string> rgModelNameList =
            ListModule.Map(
                FuncConvert.FromFunc(new Func<Tuple<string, int>, string>(pair => pair.Item1)),
                MapModule.ToList(Private.rgModelNameMap));

        /// <summary>
        /// A list of the rgModelNames - used primarrily for the UI
        /// when preparing a data processing configuration choice
        /// </summary>
        public static FSharpList<string> rgModelNames
        {
            // Returns the same cached list each time. F# lists are immutable, so callers cannot
            // change the shared instance.
            get
            {
                return rgModelNameList;
            }
        }

        /// <summary>
        /// Mixes one field's hash into the running hash. The result is the constant, plus
        /// fieldHash, plus the running hash shifted left 6, plus the running hash shifted right 2.
        /// With hash 0 and fieldHash 5 this gives -1640531527 + 5 = -1640531522.
        /// </summary>
        private static int CombineHash(int hash, int fieldHash)
        {
            // The sums run unchecked, so overflow wraps instead of throwing. The right shift on
            // int is arithmetic, so a negative running hash stays negative in that term.
            return -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// Folds CombineHash over the fields in array order, starting from the given seed. An empty
        /// array returns the seed unchanged. Order matters: the same values in a different order
        /// usually give a different hash.
        /// </summary>
        private static int HashFields(IEqualityComparer comp, int hash, double[] fields)
        {
            foreach (var field in fields)
            {
                // Each double is hashed through the supplied comparer, so the outer
                // GetHashCode(IEqualityComparer) decides how individual values hash.
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, field));
            }
            return hash;
        }

        /// <summary>
        /// Hashes the same eight fields that Equals compares, so two MwNoRhInput values that are
        /// Equals get the same hash. The fields go in reverse declaration order, from instCalcConst
        /// back to sampleIntensity, starting from seed 0.
        /// </summary>
        internal static int HashMwNoRhInput(IEqualityComparer comp, MwNoRhInput value)
        {
            return HashFields(comp, 0, new[]
            {
                value.instCalcConst,
                value.wavelength_nm,
                value.dndc,
                value.n,
                value.C,
                value.A2,
                value.solventOffsetIntensity,
                value.sampleIntensity
            });
        }

        /// <summary>
        /// Record ordering: the fields in declaration order, the first nonzero comparison decides.
        /// </summary>
        private static int CompareFields(IComparer comp, double[] these, double[] those)
        {
            // Assumes both arrays have the same length. Each caller builds them from the same
            // field list, so the lengths always match.
            for (int i = 0; i < these.Length; i++)
            {
                // Compares pair by pair with the supplied comparer. For example, if
                // sampleIntensity is equal on both sides and solventOffsetIntensity is 1.0 against
                // 2.0, the result is negative, and the later fields are never looked at.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, these[i], those[i]);
                if (num != 0)
                {
                    return num;
                }
            }
            // Reached only when every pair compared equal, or when the arrays are empty.
            return 0;
        }

        /// <summary>
        /// Convenience overload that orders with the F# generic comparer. CompareTo(MwNoRhInput)
        /// uses it.
        /// </summary>
        internal static int CompareMwNoRhInput(MwNoRhInput @this, MwNoRhInput obj) =>
            CompareMwNoRhInput(LanguagePrimitives.GenericComparer, @this, obj);

        /// <summary>
        /// Both arrays list the eight fields in declaration order, so sampleIntensity is the most
        /// significant sort key and instCalcConst the least.
        /// </summary>
        internal static int CompareMwNoRhInput(IComparer comp, MwNoRhInput @this, MwNoRhInput obj) =>
            CompareFields(comp,
                new[] { @this.sampleIntensity, @this.solventOffsetIntensity, @this.A2, @this.C, @this.n, @this.dndc, @this.wavelength_nm, @this.instCalcConst },
                new[] { obj.sampleIntensity, obj.solventOffsetIntensity, obj.A2, obj.C, obj.n, obj.dndc, obj.wavelength_nm, obj.instCalcConst });

        /// <summary>
        /// The fields after calConst, in declaration order (rgModel compared as a number).
        /// </summary>
        internal static int CompareRemainingMwWithRhInput(MwWithRhInput @this, MwWithRhInput obj) =>
            CompareRemainingMwWithRhInput(LanguagePrimitives.GenericComparer, @this, obj);

        /// <summary>
        /// rgModel is an int placed in a double array. The conversion is exact for every int, so it
        /// sorts like its integer value. calConst is left out because both CompareTo methods settle
        /// it first.
        /// </summary>
        internal static int CompareRemainingMwWithRhInput(IComparer comp, MwWithRhInput @this, MwWithRhInput obj) =>
            CompareFields(comp,
                new[] { @this.wavelength_cm_sqrd, @this.solventOffsetVoltage, @this.rgModel, @this.Rh, @this.A2, @this.C, @this.n, @this.dndc, @this.rawIntensity, @this.normIntensity, @this.intensityLimit },
                new[] { obj.wavelength_cm_sqrd, obj.solventOffsetVoltage, obj.rgModel, obj.Rh, obj.A2, obj.C, obj.n, obj.dndc, obj.rawIntensity, obj.normIntensity, obj.intensityLimit });

        /// <summary>
        /// Hashes all twelve fields in reverse declaration order, in three steps. First the eight
        /// doubles from intensityLimit back to Rh go through the comparer, starting from seed 0.
        /// </summary>
        internal static int HashMwWithRhInput(IEqualityComparer comp, MwWithRhInput value)
        {
            int hash = HashFields(comp, 0, new[]
            {
                value.intensityLimit,
                value.normIntensity,
                value.rawIntensity,
                value.dndc,
                value.n,
                value.C,
                value.A2,
                value.Rh
            });
            // rgModel is combined using its own int value as the field hash, without going through
            // the comparer. Model 2, for example, adds 2 at this step.
            hash = CombineHash(hash, value.rgModel);
            // Last, the remaining three fields are folded on top of the running hash, so calConst
            // is the final value mixed in.
            return HashFields(comp, hash, new[]
            {
                value.solventOffsetVoltage,
                value.wavelength_cm_sqrd,
                value.calConst
            });
        }

        /// <summary>
        /// Calculates the molar mass of the solute without calculation Rh. MwNoRh
        /// is required to calculate Rh with the 'rayleigh correction method'
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class MwNoRhInput
            : IEquatable<MwNoRhInput>, IComparable<MwNoRhInput>, IComparable, System.Collections.IStructuralComparable, System.Collections.IStructuralEquatable
        {
    
            /// <param name="sampleIntensity"> - calculated intensity of the sample (after ALSDataProccessing has been done)</param>
            /// <param name="solventOffsetIntensity"> - calculated intensity of the solvent (after ALSDataProccessing has been done)</param>
            /// <param name="A2"> - Second Virial Coefficient for the solution. (The thermodynamic non-ideality of the solution)
            /// This value is typically calculated elsewhere and can be found in literature</param>
            /// <param name="C"> - Concentration of sample</param>
            /// <param name="n"> - Refractive index of solvent</param>
            /// <param name="dndc"> - refractive index incremenet - solute measurement dependent </param>
            /// <param name="wavelength_nm"> - Wavelength of laser used in the ALS scan </param>
            /// <param name="instCalcConst"> - Instrument calibration constant</param>
            public MwNoRhInput(double sampleIntensity,
                               double solventOffsetIntensity,
                               double a2,
                               double c,
                               double n,
                               double dndc,
                               double wavelength_nm,
                               double instCalcConst)
            {
                // Values are stored exactly as given, with no range or sign checks. Zero, negative
                // or NaN inputs reach the record unchanged. Parameters a2 and c are stored in the
                // properties A2 and C.
                this.sampleIntensity = sampleIntensity;
                this.solventOffsetIntensity = solventOffsetIntensity;
                this.A2 = a2;
                this.C = c;
                this.n = n;
                this.dndc = dndc;
                this.wavelength_nm = wavelength_nm;
                this.instCalcConst = instCalcConst;
            }

            /// <summary>
            /// The CompilationMapping attributes mark the class as an F# record and number each
            /// field. F# reflection and %A formatting use these numbers to see the fields in this
            /// order. Keep the numbers in step with the constructor if fields are added.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double sampleIntensity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double solventOffsetIntensity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double A2 { get; } 
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double C { get; } 
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double n { get; } 
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double dndc { get; }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double wavelength_nm { get; }
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double instCalcConst { get; }

            /// <summary>
            /// Builds an F# "%+A" format for this record type and applies it to this instance,
            /// which gives the structured F# record text with its field names and values.
            /// </summary>
            override public string ToString()
            {
                var format =
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MwNoRhInput, string>, Unit, string, string, MwNoRhInput>("%+A");
                
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<MwNoRhInput, string>>(format).Invoke(this);
            }

            /// <summary>
            /// Null ordering: any instance sorts after null (returns 1), and two nulls compare
            /// equal (returns 0). Two non-null records are ordered field by field by
            /// CompareMwNoRhInput with the generic comparer.
            /// </summary>
            public int CompareTo(MwNoRhInput obj)
            {
                if (this != null)
                {
                    return obj != null ? CompareMwNoRhInput(this, obj) : 1;
                }
                else
                {
                    // Same null-first rule seen from the other side: a null receiver against a
                    // non-null argument returns -1.
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is another type. A null obj casts
                // to null and gives 1.
                return CompareTo((MwNoRhInput)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The cast comes before any null check, so a wrong type throws even here. The
                // supplied comparer is passed on to the field comparison in place of the generic
                // one.
                var tobj = (MwNoRhInput)obj;

                if (this != null)
                {
                    if (obj != null)
                    {
                        return CompareMwNoRhInput(comp, this, tobj);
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
            /// A null receiver hashes to 0. Otherwise the hash comes from HashMwNoRhInput using the
            /// given comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashMwNoRhInput(comp, this);
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Hash function to assist in caching
            /// </summary>
            /// <returns>The hash code of the MolarMass.MwNoRhInput object</returns>
            public override int GetHashCode()
            {
                // Uses the F# generic equality comparer, so each field hashes the way F# hashes a
                // double. The result is consistent with Equals, which compares the same eight
                // fields.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {

                // Any non-MwNoRhInput obj, including null, fails the as-cast and returns false.
                // Fields are then checked in name order, A2 first and wavelength_nm last, and the
                // first mismatch returns false.
                if (this != null)
                {
                    MwNoRhInput tobj;
                    tobj = obj as MwNoRhInput;
                    if (tobj != null)
                    {
                        MwNoRhInput tobj_ = (MwNoRhInput)obj;
                        if (this.A2 == tobj_.A2)
                        {
                            if (this.C == tobj_.C)
                            {
                                if (this.dndc == tobj_.dndc)
                                {
                                    if (this.instCalcConst == tobj_.instCalcConst)
                                    {
                                        if (this.n == tobj_.n)
                                        {
                                            if (this.sampleIntensity == tobj_.sampleIntensity)
                                            {
                                                if (this.solventOffsetIntensity == tobj_.solventOffsetIntensity)
                                                {
                                                    // Doubles compare with ==, so a NaN in any field
                                                    // makes the result false, even against the same
                                                    // instance. Positive and negative zero count as
                                                    // equal.
                                                    return this.wavelength_nm == tobj_.wavelength_nm;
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
                            return false;
                        }
                        return false;
                        
                    }
                    return false;
                }
                else
                {
                    // Two nulls are equal. A null receiver against a non-null argument is not.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Equality method for comparing with another object.  Objects are identical if
            /// all their fields equal those of the current MolarMass.MwNoRhInput object
            /// </summary>
            /// <param name="obj">The object to compare this MolarMass.MwNoRhInput object with</param>
            /// <returns>True if the objects are identical, False if not</returns>
            public bool Equals(MwNoRhInput obj)
            {
                // Checks the same fields in the same order as the Equals(object,
                // IEqualityComparer) overload, so both overloads agree on every pair of records.
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tobj_ = (MwNoRhInput)obj;
                        if (this.A2 == tobj_.A2)
                        {
                            if (this.C == tobj_.C)
                            {
                                if (this.dndc == tobj_.dndc)
                                {
                                    if (this.instCalcConst == tobj_.instCalcConst)
                                    {
                                        if (this.n == tobj_.n)
                                        {
                                            if (this.sampleIntensity == tobj_.sampleIntensity)
                                            {
                                                if (this.solventOffsetIntensity == tobj_.solventOffsetIntensity)
                                                {
                                                    return this.wavelength_nm == tobj_.wavelength_nm;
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
                            return false;
                        }
                        return false;
                        
                    }
                    return false;
                }
                else
                {
                    // Mirrors the null rule of the other overload: equal only when both sides are
                    // null.
                    return !(obj != null);
                }
            }
            override public bool Equals(object obj)
            {
                // The as-cast turns null or a different type into false before the typed
                // comparison is tried.
                var tmp_ = obj as MwNoRhInput;
                if (tmp_ != null)
                {
                    return Equals(tmp_);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Calculates the molar mass of the solute and
        /// solvent calculated from Rh using the "Rayleigh Ratio"
        /// method.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class MwWithRhInput
            : IEquatable<MwWithRhInput>, IComparable<MwWithRhInput>, IComparable, System.Collections.IStructuralComparable, System.Collections.IStructuralEquatable
        {

            /// <param name="calConst"> - Instrument calibration constant </param>
            /// <param name="wavelength_cm_sqrd"> - wavelength of laser in cm2 </param>
            /// <param name="solventOffsetVoltage"> - solvent offset voltage</param>
            /// <param name="rgModel"> - Index value to select which model of
            /// polymer configuration in solution to use in MWR calculation</param>
            /// <param name="Rh">Calculated using another dynamo script</param>
            /// <param name="A2">Second virial coefficient</param>
            /// <param name="C">Concentration of solute</param>
            /// <param name="n">Refractive index of solvent</param>
            /// <param name="dndc">Refractive index incremeant</param>
            /// <param name="rawIntensity">First value set of intensity data after
            /// ALSDataProcessing was performed </param>
            /// <param name="normIntensity">
            /// Second value set to use in averaging
            /// and normalization calculations</param>
            /// <param name="intensityLimit">
            /// Remove all data that falls below this value (normalization activites)
            ///</param>

            /// <output>
            /// MwWithRhInput object to be fed into calculation step
            /// </output>
            public MwWithRhInput(double calConst,
                                 double wavelength_cm_sqrd,
                                 double solventOffsetVoltage,
                                 int rgModel,
                                 double rh,
                                 double a2,
                                 double c,
                                 double n,
                                 double dndc,
                                 double rawIntensity,
                                 double normIntensity,
                                 double intensityLimit)
            {
                // Each value is stored as given, with no checks. rgModel is not checked against
                // the model map, so any int is accepted. rgModelValueToName returns None for a
                // value such as 7, which has no entry.
                this.calConst = calConst;
                this.wavelength_cm_sqrd = wavelength_cm_sqrd;
                this.solventOffsetVoltage = solventOffsetVoltage;
                this.rgModel = rgModel;
                this.Rh = rh;
                this.A2 = a2;
                this.C = c;
                this.n = n;
                this.dndc = dndc;
                this.rawIntensity = rawIntensity;
                this.normIntensity = normIntensity;
                this.intensityLimit = intensityLimit;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double calConst { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double wavelength_cm_sqrd { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double solventOffsetVoltage { get; }
            /// <summary>
            /// rgModel is the only int field. The ordering and hashing helpers treat it separately
            /// from the doubles.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public int rgModel { get; }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double Rh { get; }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double A2 { get; }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double C { get; }
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double n { get; }
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public double dndc { get; }
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public double rawIntensity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public double normIntensity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public double intensityLimit { get; }

            /// <summary>
            /// Same "%+A" structured formatting as MwNoRhInput, applied to this record's twelve
            /// fields.
            /// </summary>
            override public string ToString()
            {
                var format =
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MwWithRhInput, string>, Unit, string, string, MwWithRhInput>("%+A");
                
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<MwWithRhInput, string>>(format).Invoke(this);
            }

            /// <summary>
            /// Orders by calConst first, then by the remaining eleven fields in declaration order.
            /// A null argument returns 1, and two nulls return 0.
            /// </summary>
            public int CompareTo(MwWithRhInput obj)
            {

                if (this != null)
                {
                    if (obj != null)
                    {
                        int i;

                        // The generic comparer is needed only for the fallback branch below, and
                        // for nothing else in this method.
                        var gc = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                        var c = this.calConst;
                        var d = obj.calConst;
                        // For ordinary numbers one of the three tests below holds. For example,
                        // 1.0 against 2.0 gives -1 without looking at any later field.
                        if (c < d)
                        {
                            i = -1;
                        }
                        else if (c > d)
                        {
                            i = 1;
                        }
                        else if (c == d)
                        {
                            i = 0;
                        }
                        else
                        {
                            // Reached only when calConst is NaN on one or both sides, since every
                            // relational test with NaN is false. The F# generic comparison then
                            // decides.
                            i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(gc, c, d);
                        }

                        // Any nonzero calConst result settles the order. Only a tie goes on to the
                        // remaining fields.
                        if (i > 0)
                        {
                            return i;
                        }
                        if (i < 0)
                        {
                            return i;
                        }
                        // With calConst tied, the rest of the order comes from the remaining
                        // fields under the generic comparer.
                        return CompareRemainingMwWithRhInput(this, obj);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    // A null receiver sorts before a non-null argument and ties with null.
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a non-MwWithRhInput object. A null
                // casts to null and gives 1.
                return CompareTo((MwWithRhInput)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Same algorithm as CompareTo(MwWithRhInput), except that the supplied comparer
                // replaces the generic one in both the NaN fallback and the remaining fields. The
                // cast runs first, so a wrong type throws before the null checks.
                var tobj = (MwWithRhInput)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int i;
                        var c = this.calConst;
                        var d = tobj.calConst;
                        if (c < d)
                        {
                            i = -1;
                        }
                        else if (c > d)
                        {
                            i = 1;
                        }
                        else if (c == d)
                        {
                            i = 0;
                        }
                        else
                        {
                            // As in the typed overload, this branch runs only when calConst is NaN
                            // on at least one side.
                            i = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, c, d);
                        }


                        if (i < 0)
                        {
                            return i;
                        }
                        if (i > 0)
                        {
                            return i;
                        }
                        // A calConst tie is resolved by the remaining eleven fields, using the
                        // same comparer.
                        return CompareRemainingMwWithRhInput(comp, this, tobj);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// A null receiver hashes to 0. Otherwise HashMwWithRhInput folds all twelve fields
            /// with the given comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashMwWithRhInput(comp, this);
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Hash function to assist in caching
            /// </summary>
            /// <returns>The hash code of the MolarMass.MwWithRhInput object</returns>
            public override int GetHashCode()
            {
                // Uses the F# generic equality comparer, so records equal under Equals share a
                // hash, which is what caching needs.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {

                if (this != null)
                {
                    MwWithRhInput tobj;
                    tobj = obj as MwWithRhInput;
                    if (tobj != null)
                    {
                        // Fields are checked in declaration order, calConst first and
                        // intensityLimit last. The first mismatch returns false.
                        if (this.calConst == tobj.calConst)
                        {
                            if (this.wavelength_cm_sqrd == tobj.wavelength_cm_sqrd)
                            {
                                if (this.solventOffsetVoltage == tobj.solventOffsetVoltage)
                                {
                                    // rgModel compares as an int. The other eleven fields compare
                                    // as doubles with ==, so any NaN field makes the records
                                    // unequal.
                                    if (this.rgModel == tobj.rgModel)
                                    {
                                        if (this.Rh == tobj.Rh)
                                        {
                                            if (this.A2 == tobj.A2)
                                            {
                                                if (this.C == tobj.C)
                                                {
                                                    if (this.n == tobj.n)
                                                    {
                                                        if (this.dndc == tobj.dndc)
                                                        {
                                                            if (this.rawIntensity == tobj.rawIntensity)
                                                            {
                                                                if (this.normIntensity == tobj.normIntensity)
                                                                {
                                                                    return this.intensityLimit == tobj.intensityLimit;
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
                        return false;
                    }
                    return false;
                }
                else
                {
                    // Two nulls are equal. A null receiver against a non-null argument is not.
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Equality method for comparing with another object.  Objects are identical if
            /// all their fields equal those of the current MolarMass.MwWithRhInput object
            /// </summary>
            /// <param name="obj">The object to compare this MolarMass.MwWithRhInput object with</param>
            /// <returns>True if the objects are identical, False if not</returns>
            public bool Equals(MwWithRhInput obj)
            {
                // Same twelve-field test in the same order as the Equals(object,
                // IEqualityComparer) overload, so both give the same answer for any pair.
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tobj = (MwWithRhInput)obj;

                        if (this.calConst == tobj.calConst)
                        {
                            if (this.wavelength_cm_sqrd == tobj.wavelength_cm_sqrd)
                            {
                                if (this.solventOffsetVoltage == tobj.solventOffsetVoltage)
                                {
                                    if (this.rgModel == tobj.rgModel)
                                    {
                                        if (this.Rh == tobj.Rh)
                                        {
                                            if (this.A2 == tobj.A2)
                                            {
                                                if (this.C == tobj.C)
                                                {
                                                    if (this.n == tobj.n)
                                                    {
                                                        if (this.dndc == tobj.dndc)
                                                        {
                                                            if (this.rawIntensity == tobj.rawIntensity)
                                                            {
                                                                if (this.normIntensity == tobj.normIntensity)
                                                                {
                                                                    return this.intensityLimit == tobj.intensityLimit;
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
                        return false;
                    }
                    return false;
                }
                else
                {
                    return !(obj != null);
                }
            }
            override public bool Equals(object obj)
            {
                // The as-cast turns null or a foreign type into false before the typed Equals is
                // called.
                var tmp_ = obj as MwWithRhInput;
                if (tmp_ != null)
                {
                    return Equals(tmp_);
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
