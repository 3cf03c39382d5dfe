/*
 * Models the static light scattering setting of a user's parameters as a closed set of four cases:
 * none, molar mass, particle concentration, or both. Each case carries its own parameter record.
 * The integer tag stored on each instance decides which case it is. Every equality, hashing,
 * comparison and accessor member switches on that tag and then casts the instance to the matching
 * case type to reach its payload. The optional accessors let callers read molar mass, particle
 * concentration and instrument constants without switching on the case. The two parameter records
 * add value equality and ordering, with NaN refractive indices treated as equal to each other.
 */
namespace TORRETO.DynamoCore.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Collections.ListModule;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;

public static partial class UserParameters
{

    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [Serializable]
    public partial class SlsParameters : IEquatable<SlsParameters>, IStructuralEquatable, IComparable<SlsParameters>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case discriminator: 0 is NoSls, 1 MolarMass, 2 ParticleConcentration and 3
        /// MolarMassAndParticleConcentration. Ordering, equality and hashing all read it first, and
        /// the casts in those members rely on it agreeing with the instance's runtime type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance for the payload-free case, so NoSls hands out one object instead of
        /// allocating each time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly SlsParameters _unique_NoSls = new SlsParameters(0);

        /// <summary>
        /// Stores only the tag. Whoever calls it must pass a tag that matches the case type being
        /// built, because a mismatch would make the tag-driven casts below throw
        /// InvalidCastException.
        /// </summary>
        [DebuggerNonUserCode]
        internal SlsParameters(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the single shared tag-0 instance. Equality does not depend on this sharing:
        /// Equals compares tags, so any two tag-0 instances are equal.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SlsParameters NoSls
        {
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_NoSls;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsNoSls
        {
            [DebuggerNonUserCode]
            get { return _tag == 0; }
        }

        /// <summary>
        /// Wraps the molar mass record in the tag-1 case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static SlsParameters NewMolarMass(MolarMassParameters item) => new MolarMass(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMolarMass
        {
            [DebuggerNonUserCode]
            get { return _tag == 1; }
        }

        /// <summary>
        /// Wraps the particle concentration record in the tag-2 case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static SlsParameters NewParticleConcentration(ParticleConcParamaters item) => new ParticleConcentration(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsParticleConcentration
        {
            [DebuggerNonUserCode]
            get { return _tag == 2; }
        }

        /// <summary>
        /// Wraps the combined record in the tag-3 case. Either optional field inside that record
        /// may itself be absent.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static SlsParameters NewMolarMassAndParticleConcentration(MolarMassAndParticleConcParameters item) => new MolarMassAndParticleConcentration(item);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsMolarMassAndParticleConcentration
        {
            [DebuggerNonUserCode]
            get { return _tag == 3; }
        }

        /// <summary>
        /// Exposes the discriminator, for example to order cases or to switch on them from outside.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return _tag; }
        }

        /// <summary>
        /// Used by the DebuggerDisplay attribute, with "nq" dropping the surrounding quotes. It
        /// renders the value with FSharp.Core's structured "%+A" formatting at a 0.8
        /// width/precision setting.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsParameters, string>>(new PrintfFormat<FSharpFunc<SlsParameters, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Produces the FSharp.Core "%+A" structured text of the case and its payload, including
        /// record field names.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsParameters, string>>(new PrintfFormat<FSharpFunc<SlsParameters, string>, Unit, string, string, SlsParameters>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by case first, then by payload. For different cases the result is the tag
        /// difference, so NoSls against MolarMassAndParticleConcentration gives 0 - 3 = -3. Callers
        /// must only test the sign. For the same case, the payloads are compared with FSharp.Core's
        /// generic comparer. A non-null value sorts after null.
        /// </summary>
        public int CompareTo(SlsParameters obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag1 = _tag;
                    int tag2 = obj._tag;
                    // Unequal tags never reach the payload comparison, so differing payload types
                    // are never compared with each other.
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            // NoSls has no payload, so two NoSls values fall through to the final
                            // return 0.
                            case 0:
                                break;

                            case 1:
                                {
                                    // The equal-tag check above guarantees that both objects are
                                    // MolarMass, so both casts succeed.
                                    MolarMass molarMass1 = (MolarMass)(object)this;
                                    MolarMass molarMass2 = (MolarMass)(object)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    MolarMassParameters item1 = molarMass1.item;
                                    MolarMassParameters obj1 = molarMass2.item;
                                    return item1.CompareTo((object)obj1, genericComparer);
                                }

                            case 2:
                                {
                                    ParticleConcentration concentration1 = (ParticleConcentration)(object)this;
                                    ParticleConcentration concentration2 = (ParticleConcentration)(object)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    ParticleConcParamaters item1 = concentration1.item;
                                    ParticleConcParamaters obj1 = concentration2.item;
                                    return item1.CompareTo((object)obj1, genericComparer);
                                }


                            case 3:
                                {
                                    MolarMassAndParticleConcentration concentration1 = (MolarMassAndParticleConcentration)(object)this;
                                    MolarMassAndParticleConcentration concentration2 = (MolarMassAndParticleConcentration)(object)obj;
                                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                    MolarMassAndParticleConcParameters item1 = concentration1.item;
                                    MolarMassAndParticleConcParameters obj1 = concentration2.item;
                                    return item1.CompareTo((object)obj1, genericComparer);
                                }

                        }

                        return 0;
                    }
                    else
                      return tag1 - tag2;
                }
                else
                  return 1;
            }
            else
              return (obj != null ? -1 : 0);
        }

        /// <summary>
        /// An argument that is not SlsParameters makes the cast throw InvalidCastException instead
        /// of returning a result. A null argument reaches the typed overload and gives 1.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((SlsParameters)obj);

        /// <summary>
        /// Has the same case-then-payload ordering as the typed CompareTo, but passes the caller's
        /// comparer down to the payload, so structural comparisons of nested values use it.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast runs before any null check. A wrong-typed argument throws
            // InvalidCastException, while a null argument casts to null and yields 1.
            SlsParameters p = (SlsParameters)obj;
            if (this != null)
            {
                if ((SlsParameters)obj != null)
                {
                    int tag1 = _tag;
                    int tag2 = p._tag;
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                                break;

                            case 1:
                                {
                                    MolarMass molarMass1 = (MolarMass)(object)this;
                                    MolarMass molarMass2 = (MolarMass)(object)p;
                                    MolarMassParameters item1 = molarMass1.item;
                                    MolarMassParameters obj1 = molarMass2.item;
                                    return item1.CompareTo((object)obj1, comp);
                                }

                            case 2:
                                {
                                    ParticleConcentration concentration1 = (ParticleConcentration)(object)this;
                                    ParticleConcentration concentration2 = (ParticleConcentration)(object)p;
                                    ParticleConcParamaters item1 = concentration1.item;
                                    ParticleConcParamaters obj1 = concentration2.item;
                                    return item1.CompareTo((object)obj1, comp);
                                }

                            case 3:
                                {
                                    MolarMassAndParticleConcentration concentration1 = (MolarMassAndParticleConcentration)(object)this;
                                    MolarMassAndParticleConcentration concentration2 = (MolarMassAndParticleConcentration)(object)p;
                                    MolarMassAndParticleConcParameters item1 = concentration1.item;
                                    MolarMassAndParticleConcParameters obj1 = concentration2.item;
                                    return item1.CompareTo((object)obj1, comp);
                                }

                        }

                        return 0;
                    }
                    else
                    {
                        return tag1 - tag2;
                    }
                    
                }
                else
                  return 1;
            }
            else
              return (obj != null ? -1 : 0);
        }

        /// <summary>
        /// Mixes the payload hash with a per-case offset, so equal payloads in different cases
        /// usually hash differently. For a case with tag n, the offset is (n &lt;&lt; 6) + (n
        /// &gt;&gt; 2): 64 for tag 1, 128 for tag 2 and 192 for tag 3. The constant and the payload
        /// hash are added on top.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case 0:
                        break;

                    case 1:
                        {
                            MolarMass molarMass = (MolarMass)(object)this;
                            num = 1;
                            // Worked example: if the payload hashes to 10, the result is
                            // -1640531527 + 10 + 64 = -1640531453.
                            return -1640531527 + (molarMass.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        }

                    case 2:
                        {
                            ParticleConcentration concentration = (ParticleConcentration)(object)this;
                            num = 2;
                            return -1640531527 + (concentration.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        }
                    case 3:
                        {
                            MolarMassAndParticleConcentration concentration = (MolarMassAndParticleConcentration)(object)this;
                            num = 3;
                            return -1640531527 + (concentration.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                        }
                }
                // Only NoSls reaches this line, so every NoSls value hashes to 0. This agrees with
                // Equals treating all NoSls values as equal.
                return this._tag;
            }
            else
              return 0;
        }

        /// <summary>
        /// Uses FSharp.Core's generic equality comparer, so nested payload fields are hashed
        /// structurally.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Uses "as", so an object of another type yields false instead of throwing. Two values are
        /// equal only if their tags match and their payloads are equal under the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                // Unlike the CompareTo overloads, a null or wrong-typed argument here gives false.
                SlsParameters slsParameters = obj as SlsParameters;
                if (slsParameters != null)
                {
                    int tag1 = _tag;
                    int tag2 = slsParameters._tag;
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                                break;

                            case 1:
                                {
                                    MolarMass molarMass1 = (MolarMass)(object)this;
                                    MolarMass molarMass2 = (MolarMass)(object)slsParameters;
                                    MolarMassParameters item1 = molarMass1.item;
                                    MolarMassParameters obj1 = molarMass2.item;
                                    return item1.Equals((object)obj1, comp);
                                }

                            case 2:
                                {
                                    ParticleConcentration concentration1 = (ParticleConcentration)(object)this;
                                    ParticleConcentration concentration2 = (ParticleConcentration)(object)slsParameters;
                                    ParticleConcParamaters item1 = concentration1.item;
                                    ParticleConcParamaters obj1 = concentration2.item;
                                    return item1.Equals((object)obj1, comp);
                                }

                            case 3:
                                {
                                    MolarMassAndParticleConcentration concentration1 = (MolarMassAndParticleConcentration)(object)this;
                                    MolarMassAndParticleConcentration concentration2 = (MolarMassAndParticleConcentration)(object)slsParameters;
                                    MolarMassAndParticleConcParameters item1 = concentration1.item;
                                    MolarMassAndParticleConcParameters obj1 = concentration2.item;
                                    return item1.Equals((object)obj1, comp);
                                }

                        }

                        // Tags match and the case is NoSls, which has no payload, so the values
                        // are equal.
                        return true;
                    }
                    else
                      return false;
                }
                else
                  return false;
            }
            else
              return (obj != null ? false : true);
        }

        /// <summary>
        /// True for every case that carries a payload (tags 1, 2 and 3). It is false for NoSls and
        /// for any other tag value.
        /// </summary>
        public bool HasParameters
        {
            get
            {
                switch (this.Tag)
                {
                    case 0:
                        break;
                    // Tags 1 and 2 fall through to the same true result as tag 3.
                    case 1:
                    case 2:
                    return true;
                    case 3:
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Picks the instrument constants from whichever payload is present. Tags 1 and 2 return
        /// their record's constants. Tag 3 prefers the molar mass constants and uses the particle
        /// concentration constants only when molar mass is absent. NoSls, or a tag-3 value with
        /// both fields absent, gives None.
        /// </summary>
        public FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants> Constants
        {
            get
            {
                switch (this.Tag)
                {
                    case 0:
                        break;
                    case 1:
                        {
                            MolarMass molarMass = (MolarMass)(object)this;
                            MolarMassParameters item = molarMass.item;
                            return FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>.Some(item.constantsField);
                        }
                    case 2:
                        {
                            ParticleConcentration concentration = (ParticleConcentration)(object)this;
                            ParticleConcParamaters item = concentration.item;
                            return FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>.Some(item.constantsField);
                        }
                    case 3:
                        {
                            MolarMassAndParticleConcentration concentration = (MolarMassAndParticleConcentration)(object)this;
                            MolarMassAndParticleConcParameters item = concentration.item;
                            // FSharpOption uses null for None, so the null checks below test
                            // whether each optional field is present.
                            FSharpOption<MolarMassParameters> molarMassOption = item.molarMass;
                            FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants> molarMassConstants =
                                (object)molarMassOption != null
                                    ? FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>.Some(molarMassOption.Value.constantsField)
                                    : null;
                            FSharpOption<ParticleConcParamaters> concentrationOption = item.particleConcentration;
                            FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants> concentrationConstants =
                                (object)concentrationOption != null
                                    ? FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>.Some(concentrationOption.Value.constantsField)
                                    : null;
                            // Example: with molarMass absent and particleConcentration present,
                            // molarMassConstants is null, so the concentration constants are
                            // returned. If both are present, molar mass wins even when the two
                            // sets of constants differ.
                            return (object)molarMassConstants != null ? molarMassConstants : concentrationConstants;
                        }

                }
                return FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants>.None;
            }
        }

        /// <summary>
        /// Gives the molar mass record when the case has one. Tag 1 wraps its payload in Some, and
        /// tag 3 returns its optional field unchanged, which may be None. Tags 0 and 2 give None.
        /// </summary>
        public FSharpOption<MolarMassParameters> MolarMassParams
        {
            get
            {
                switch (this.Tag)
                {
                    case 0:
                        break;
                    case 1:
                        {
                            MolarMass molarMass = (MolarMass)(object)this;
                            return FSharpOption<MolarMassParameters>.Some(molarMass.item);
                        }
                    case 2:
                        // A null FSharpOption is None: a particle-concentration-only value has no
                        // molar mass.
                        return (FSharpOption<MolarMassParameters>)null;
                    case 3:
                        {
                            MolarMassAndParticleConcentration concentration = (MolarMassAndParticleConcentration)(object)this;
                            // Passed through as is, so a combined value whose molar mass field is
                            // None still yields None.
                            return concentration.item.molarMass;
                        }

                }
                return (FSharpOption<MolarMassParameters>)null;
            }
        }

        /// <summary>
        /// The counterpart of MolarMassParams. Tag 2 wraps its payload in Some, tag 3 returns its
        /// optional field unchanged, and tags 0 and 1 give None.
        /// </summary>
        public FSharpOption<ParticleConcParamaters> ParticleConcentrationParams
        {
            get
            {
                switch (this.Tag)
                {
                    case 0:
                        break;
                    case 1:
                        // A molar-mass-only value has no particle concentration, so the result is
                        // None (null).
                        return (FSharpOption<ParticleConcParamaters>)null;
                    case 2:
                        {
                            ParticleConcentration concentration = (ParticleConcentration)(object)this;
                            return FSharpOption<ParticleConcParamaters>.Some(concentration.item);
                        }
                    case 3:
                        {
                            MolarMassAndParticleConcentration concentration = (MolarMassAndParticleConcentration)(object)this;
                            return concentration.item.particleConcentration;
                        }

                }
                return (FSharpOption<ParticleConcParamaters>)null;
            }
        }

        /// <summary>
        /// Typed equality: tags must match, then the payloads are compared with their own typed
        /// Equals. For ParticleConcParamaters this treats NaN refractive indices as equal. A null
        /// argument is unequal.
        /// </summary>
        public bool Equals(SlsParameters obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag1 = _tag;
                    int tag2 = obj._tag;
                    if (tag1 == tag2)
                    {
                        switch (this.Tag)
                        {
                            case 0:
                                break;
                            case 1:
                                {
                                    MolarMass molarMass1 = (MolarMass)(object)this;
                                    MolarMass molarMass2 = (MolarMass)(object)obj;
                                    return molarMass1.item.Equals(molarMass2.item);
                                }

                            case 2:
                                {
                                    ParticleConcentration concentration1 = (ParticleConcentration)(object)this;
                                    ParticleConcentration concentration2 = (ParticleConcentration)(object)obj;
                                    return concentration1.item.Equals(concentration2.item);
                                }
                            case 3:
                                {
                                    MolarMassAndParticleConcentration concentration1 = (MolarMassAndParticleConcentration)(object)this;
                                    MolarMassAndParticleConcentration concentration2 = (MolarMassAndParticleConcentration)(object)obj;
                                    return concentration1.item.Equals(concentration2.item);
                                }

                        }
                        return true;
                    }
                    else
                      return false;
                }
                else
                  return false;
            }
            else
              return (obj != null ? false : true);
        }

        /// <summary>
        /// Non-SlsParameters or null arguments give false. Otherwise this defers to the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            SlsParameters slsParameters = obj as SlsParameters;
            return (object)slsParameters != null && this.Equals(slsParameters);
        }
    }


    public sealed partial class ParticleConcParamaters : IEquatable<ParticleConcParamaters>, IStructuralEquatable, IComparable<ParticleConcParamaters>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Value equality checked field by field, stopping at the first mismatch: constants, then
        /// material text, then the real refractive index, then the imaginary refractive index. Both
        /// index checks count two NaN values as equal, which plain == does not.
        /// </summary>
        public bool Equals(ParticleConcParamaters obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Uses the constants type's own Equals, so how this compares depends on that
                    // type.
                    if (this.constantsField.Equals(obj.constantsField))
                    {
                        // The static string.Equals compares ordinally, so letter case matters. It
                        // also accepts nulls: two null materials are equal.
                        if (string.Equals(this.materialField, obj.materialField))
                        {
                            double num1 = this.sampleRealRiField;
                            double num2 = obj.sampleRealRiField;
                            int num3;
                            // num3 becomes 1 when the real indices match. With == this covers
                            // identical values and also 0.0 against -0.0.
                            if (num1 == num2)
                            {
                                num3 = 1;
                            }
                            else
                            {
                                int num4;
                                // A value that is unequal to itself is NaN. For example, NaN
                                // against NaN gives num4 = 1 (equal), while NaN against 1.5 gives
                                // 0. A non-NaN left side that failed == is simply unequal.
                                if (num1 != num1)
                                {
                                    num4 = num2 == num2 ? 0 : 1;
                                }
                                else
                                  num4 = 0;
                                num3 = num4;
                            }

                            // Runs only after the real parts match. It applies the same NaN-aware
                            // rule to the imaginary part.
                            if (num3 != 0)
                            {
                                num1 = this.sampleImaginaryRiField;
                                num2 = obj.sampleImaginaryRiField;
                                if (num1 == num2)
                                    return true;
                                // A NaN left side counts as equal only if the right side is also
                                // NaN.
                                if (num1 != num1)
                                    return !(num2 == num2);
                                return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return obj == null;
        }

        /// <summary>
        /// Type-tests with a pattern, so null or another type gives false instead of throwing.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is ParticleConcParamaters particleConcParamaters))
                return false;
            return this.Equals(particleConcParamaters);
        }
    }

    /// <summary>
    /// Holds the payload of the combined case: an optional molar mass record and an optional
    /// particle concentration record. Both, one or neither may be present. It supplies structural
    /// equality, hashing and ordering over the two fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MolarMassAndParticleConcParameters : IEquatable<MolarMassAndParticleConcParameters>, IStructuralEquatable, IComparable<MolarMassAndParticleConcParameters>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// None is stored as null, per FSharpOption. Readers such as SlsParameters.Constants check
        /// for null before reading the value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<MolarMassParameters> molarMassValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<ParticleConcParamaters> particleConcentrationValue;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<MolarMassParameters> molarMass
        {
            get { return this.molarMassValue; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<ParticleConcParamaters> particleConcentration
        {
            get { return this.particleConcentrationValue; }
        }

        /// <summary>
        /// Stores both options as given. Nothing is validated, so both fields may be None.
        /// </summary>
        public MolarMassAndParticleConcParameters(
          FSharpOption<MolarMassParameters> molarMass,
          FSharpOption<ParticleConcParamaters> particleConcentration)
        {
            this.molarMassValue = molarMass;
            this.particleConcentrationValue = particleConcentration;
        }

        /// <summary>
        /// Produces the FSharp.Core "%+A" structured text, with field names and option contents.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MolarMassAndParticleConcParameters, string>>(new PrintfFormat<FSharpFunc<MolarMassAndParticleConcParameters, string>, Unit, string, string, MolarMassAndParticleConcParameters>("%+A")).Invoke(this);

        /// <summary>
        /// Orders lexicographically: molar mass first, and particle concentration only when the
        /// molar mass values compare equal. Both use FSharp.Core's generic comparison, under which
        /// an absent option sorts before a present one. A non-null value sorts after null.
        /// </summary>
        public int CompareTo(MolarMassAndParticleConcParameters obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Any nonzero result decides the order. The particle concentration field is
                    // only consulted on a tie.
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<MolarMassParameters>>(LanguagePrimitives.GenericComparer, this.molarMassValue, obj.molarMassValue);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    // Reached only when the molar mass fields compare equal, so this result is the
                    // final answer.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ParticleConcParamaters>>(LanguagePrimitives.GenericComparer, this.particleConcentrationValue, obj.particleConcentrationValue);
                }
                else
                  return 1;
            }
            else
              return (obj != null ? -1 : 0);
        }

        /// <summary>
        /// A wrong-typed argument throws InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj) => this.CompareTo((MolarMassAndParticleConcParameters)obj);

        /// <summary>
        /// Has the same field order as the typed CompareTo, but threads the caller's comparer into
        /// both option comparisons.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast happens before any null check, so a wrong-typed argument throws. A null
            // argument yields 1.
            MolarMassAndParticleConcParameters p = (MolarMassAndParticleConcParameters)obj;
            if (this != null)
            {
                if ((MolarMassAndParticleConcParameters)obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<MolarMassParameters>>(comp, this.molarMassValue, p.molarMassValue);
                    if (num < 0)
                        return num;
                    if (num > 0)
                        return num;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ParticleConcParamaters>>(comp, this.particleConcentrationValue, p.particleConcentrationValue);
                }
                else
                  return 1;
            }
            else
              return (obj != null ? -1 : 0);
        }

        /// <summary>
        /// Folds the two fields in reverse declaration order. The particle concentration hash is
        /// mixed first, starting from 0, and that running value is then shifted and added to the
        /// molar mass hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                // With num starting at 0, the shift terms are both 0, so this is just -1640531527
                // plus the particle concentration hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ParticleConcParamaters>>(comp, this.particleConcentrationValue) + ((num << 6) + (num >> 2)));
                // Example: if num is 8, the shift term is (8 << 6) + (8 >> 2) = 512 + 2 = 514,
                // which is added along with the molar mass hash and the constant.
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<MolarMassParameters>>(comp, this.molarMassValue) + ((num << 6) + (num >> 2)));
            }
            else
              return 0;
        }

        /// <summary>
        /// Delegates to the comparer overload with FSharp.Core's generic equality comparer, so this
        /// stays consistent with structural Equals.
        /// </summary>
        public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// A null or wrong-typed argument gives false. Otherwise both options must be equal under
        /// the supplied comparer, with molar mass checked first.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (!(obj is MolarMassAndParticleConcParameters concParameters))
                    return false;
                // A molar mass mismatch returns false without examining particle concentration.
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<MolarMassParameters>>(comp, this.molarMassValue, concParameters.molarMassValue))
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ParticleConcParamaters>>(comp, this.particleConcentrationValue, concParameters.particleConcentrationValue);
                return false;
            }
            else
              return obj == null;
        }

        /// <summary>
        /// Typed equality over both options. FSharp.Core's ER equality treats NaN as equal to
        /// itself inside nested values.
        /// </summary>
        public bool Equals(MolarMassAndParticleConcParameters obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // Both options must match. Two absent (null) options count as equal, and so do
                    // two present options with equal contents.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<MolarMassParameters>>(this.molarMassValue, obj.molarMassValue))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ParticleConcParamaters>>(this.particleConcentrationValue, obj.particleConcentrationValue);
                    return false;
                }
                else
                    return false;
            }
            else
                return (obj != null ? false : true);
        }

        /// <summary>
        /// Type-tests with a pattern, so null or another type gives false. A match defers to the
        /// typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is MolarMassAndParticleConcParameters concParameters))
                return false;
            return this.Equals(concParameters);
        }
    }
}
