/*
 * Defines closed sets of measurement-model choices as classes shaped like F# discriminated unions,
 * carrying FSharp.Core CompilationMapping attributes so F# code can treat them as union cases.
 * Three SlsParameters subclasses each hold one parameter object in a readonly item field, pass 1,
 * 2 or 3 to the base constructor and expose the object through Item, while debugger proxies show
 * only that Item. ZetaPotentialModel and DielectricConstantModel carry no data: each case is one
 * static instance holding an integer tag, and equality, hashing, ordering and the Is* tests all
 * work on that tag alone. ElsAdaptiveFieldStrength follows the same tag pattern with four cases,
 * whose tag values are also published as constants in Tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Instrument;


namespace TORRETO.DynamoCore.Common
{
    public static partial class UserParameters
    {
    public partial class SlsParameters : IEquatable<SlsParameters>, IStructuralEquatable, IComparable<SlsParameters>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case that wraps a MolarMassParameters object; the 1 it passes to the base constructor
        /// matches the variant number in the CompilationMapping attribute on Item, and the debugger
        /// shows it through MolarMassDebugTypeProxy so only Item is listed.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MolarMassDebugTypeProxy))]
        [SpecialName]
        public class MolarMass : SlsParameters
        {
            /// <summary>
            /// Hidden from the debugger so the value appears once, through Item or the proxy;
            /// internal so the proxy can read it directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MolarMassParameters item;
            
            /// <summary>
            /// Internal, so only code in this assembly can build the case; the wrapped object is
            /// fixed here and never reassigned.
            /// </summary>
            [DebuggerNonUserCode]
            internal MolarMass(MolarMassParameters item)
                : base(1)
            {
                this.item = item;
            }
                
            /// <summary>
            /// Marks Item as field 0 of variant 1, which is how F# code binds the wrapped value
            /// when it matches on this case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public MolarMassParameters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    return item;
                }
            }
        }
        
        /// <summary>
        /// Case that wraps a ParticleConcParamaters object; it passes 2 to the base constructor,
        /// the same number used in the CompilationMapping attribute on its Item.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ParticleConcentrationDebugTypeProxy))]
        [SpecialName]
        public class ParticleConcentration : SlsParameters
        {
            /// <summary>
            /// Hidden from the debugger so the value is shown only once, through Item or the proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ParticleConcParamaters item;
            
            /// <summary>
            /// Internal constructor; the wrapped object is set once and the field is readonly.
            /// </summary>
            [DebuggerNonUserCode]
            internal ParticleConcentration(ParticleConcParamaters item)
                : base(2)
            {
                this.item = item;
            }
                
            /// <summary>
            /// Field 0 of variant 2, used by F# pattern matching to bind the wrapped parameters.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public ParticleConcParamaters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    return item;
                }
            }
        }
        
        /// <summary>
        /// Case that carries both molar mass and particle concentration settings in one
        /// MolarMassAndParticleConcParameters object; it passes 3 to the base constructor, matching
        /// its Item attribute.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(MolarMassAndParticleConcentrationDebugTypeProxy))]
        [SpecialName]
        public class MolarMassAndParticleConcentration : SlsParameters
        {
            /// <summary>
            /// Hidden from the debugger; Item and the proxy expose the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly UserParameters.MolarMassAndParticleConcParameters item;
            
            /// <summary>
            /// Internal constructor; the combined parameters are fixed at construction.
            /// </summary>
            [DebuggerNonUserCode]
            internal MolarMassAndParticleConcentration(MolarMassAndParticleConcParameters item)
                : base(3)
            {
                this.item = item;
            }
                
            /// <summary>
            /// Field 0 of variant 3 for F# pattern matching.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public MolarMassAndParticleConcParameters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    return item;
                }
            }
        }
        
        /// <summary>
        /// Debugger view for MolarMass: when the debugger expands a MolarMass it builds this proxy
        /// and lists its public Item instead of the raw fields.
        /// </summary>
        [SpecialName]
        internal class MolarMassDebugTypeProxy
        {
            /// <summary>
            /// Hidden so the expanded view shows Item alone, not the wrapped case as well.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MolarMass _obj;
            
            [DebuggerNonUserCode]
            public MolarMassDebugTypeProxy(MolarMass obj)
            {
                this._obj = obj;
            }
                
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public MolarMassParameters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    // Reads the internal field directly; gives the same object as MolarMass.Item.
                    return _obj.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger view for ParticleConcentration that lists only its Item.
        /// </summary>
        [SpecialName]
        internal class ParticleConcentrationDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParticleConcentration _obj;
            
            [DebuggerNonUserCode]
            public ParticleConcentrationDebugTypeProxy(ParticleConcentration obj)
            {
                this._obj = obj;
            }
                
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public ParticleConcParamaters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    // Same object as ParticleConcentration.Item, read through the internal field.
                    return _obj.item;
                }
            }
        }
        
        /// <summary>
        /// Debugger view for MolarMassAndParticleConcentration that lists only its Item.
        /// </summary>
        [SpecialName]
        internal class MolarMassAndParticleConcentrationDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MolarMassAndParticleConcentration _obj;
            
            [DebuggerNonUserCode]
            public MolarMassAndParticleConcentrationDebugTypeProxy(MolarMassAndParticleConcentration obj)
            {
                this._obj = obj;
            }
                
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public MolarMassAndParticleConcParameters Item
            {
                [DebuggerNonUserCode]
                    get
                {
                    // Same object as MolarMassAndParticleConcentration.Item.
                    return _obj.item;
                }
            }
        }
    }

    
    /// <summary>
    /// Three-case choice with no data per case: Smoluchowski, Huckel and Henry are tags 0, 1 and 2,
    /// each held in one static instance; the SumType mapping lets F# see the class as a union, and
    /// sealing stops other cases being added by inheritance.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ZetaPotentialModel : IEquatable<ZetaPotentialModel>, IStructuralEquatable, IComparable<ZetaPotentialModel>, IComparable, IStructuralComparable
    {

        /// <summary>
        /// The only instance state; every comparison, hash and Is* test reads it, and the shown
        /// cases use 0 to 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal; a second instance built with an existing tag still equals the matching static
        /// case, because Equals compares tags and not references.
        /// </summary>
        [DebuggerNonUserCode]
        internal ZetaPotentialModel(int _tag)
        {
            this._tag = _tag;
        }
        
        /// <summary>
        /// Created once when the type is initialised, so every read of Smoluchowski returns this
        /// same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ZetaPotentialModel _unique_Smoluchowski = new ZetaPotentialModel(0);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ZetaPotentialModel Smoluchowski

        {
            // UnionCase 0 ties this getter to case 0 for F# code.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Smoluchowski;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSmoluchowski
        {
            [DebuggerNonUserCode]
            get
            {
                // The literal here must stay equal to the argument used for _unique_Smoluchowski,
                // or the test and the case disagree.
                return Tag == 0;
            }
        }
        
        /// <summary>
        /// Shared instance for tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ZetaPotentialModel _unique_Huckel = new ZetaPotentialModel(1);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ZetaPotentialModel Huckel 
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Huckel;
            }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHuckel
        {
            [DebuggerNonUserCode]
            get
            {
                // Must match the tag given to _unique_Huckel.
                return Tag == 1;
            }
        }
        
        /// <summary>
        /// Shared instance for tag 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ZetaPotentialModel _unique_Henry = new ZetaPotentialModel(2);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ZetaPotentialModel Henry
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_Henry;
            }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHenry
        {
            [DebuggerNonUserCode]
            get
            {
                // Must match the tag given to _unique_Henry.
                return Tag == 2;
            }
        }
        
        /// <summary>
        /// Exposes the tag: 0 Smoluchowski, 1 Huckel, 2 Henry; F# code and switch statements can
        /// branch on it.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Called by the DebuggerDisplay attribute on the class, whose nq option shows the text
        /// without quotes.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            // Formats through the FSharp.Core printf machinery with a %A structured format and
            // returns the string.
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<ZetaPotentialModel, string>, Unit, string, string, string>?)new PrintfFormat<FSharpFunc<ZetaPotentialModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Uses the F# %+A structured format, so the text comes from FSharp.Core rather than
            // the default type name.
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<ZetaPotentialModel, string>, Unit, string, string, ZetaPotentialModel>?)new PrintfFormat<FSharpFunc<ZetaPotentialModel, string>, Unit, string, string, ZetaPotentialModel>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, so Smoluchowski &lt; Huckel &lt; Henry; for example
        /// Huckel.CompareTo(Henry) is Sign(1 - 2) = -1, and any instance sorts after a null
        /// argument, which returns 1.
        /// </summary>
        public int CompareTo(ZetaPotentialModel obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return System.Math.Sign(Tag - obj.Tag);
                }

                return 1;
            }

            return obj == null ? 0 : -1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null passes the
        /// cast and gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ZetaPotentialModel)obj);
        }

        /// <summary>
        /// The comparer argument is not used; ordering is by tag alone.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // Casting before the null check means an object of another type throws here.
            var zetaPotentialModel = (ZetaPotentialModel)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    // Returns the raw tag difference, not its sign: Smoluchowski against Henry
                    // gives 0 - 2 = -2, so callers should test only the sign.
                    int result = _tag - zetaPotentialModel._tag;
                    if (result == 0)
                        return 0;

                    return result;
                }
                return 1;
            }
            if (obj == null)
            {
                return 0;
            }
            
            return -1;
        }

        /// <summary>
        /// Ignores the comparer and returns the same tag-based hash as GetHashCode.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this.GetHashCode();
        }

        /// <summary>
        /// The hash is the tag itself (0, 1 or 2), so cases that are equal by tag always hash
        /// alike.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerHidden]
        public override int GetHashCode()
        {
            if (this != null)
            {
                return _tag;
            }
            
            return 0;
        }

        /// <summary>
        /// Uses a type test, so an object of another type gives false here instead of throwing as
        /// CompareTo(object) does.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                var x = obj as ZetaPotentialModel;
                if (x != null)
                {
                    return _tag == x._tag;
                }
                return false;
            }
            return obj == null;
        }
        
        /// <summary>
        /// Equal exactly when the tags match; a null argument gives false.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerHidden]
        public bool Equals(ZetaPotentialModel obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return _tag == obj._tag;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Delegates to the typed Equals; null or an object of another type gives false.
        /// </summary>
        [DebuggerHidden]
        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            var x = obj as ZetaPotentialModel;
            
            if (x != null)
            {
                return this.Equals(x);
            }
            
            return false;
        }
    }
    
    /// <summary>
    /// Three-case choice for the dielectric constant with the same tag pattern: NoModel 0, Fixed 1,
    /// Aqueous 2, each held in one static instance, ordered NoModel &lt; Fixed &lt; Aqueous.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class DielectricConstantModel : IEquatable<DielectricConstantModel>, IStructuralEquatable, IComparable<DielectricConstantModel>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Sole state; equality, hashing, ordering and the Is* tests all read it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        /// <summary>
        /// Internal; instances are compared by tag, so a fresh one with tag 1 equals Fixed.
        /// </summary>
        [DebuggerNonUserCode]
        internal DielectricConstantModel(int _tag)
        {
            this._tag = _tag;
        }
        
        /// <summary>
        /// Created once when the type is initialised and returned by every NoModel read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DielectricConstantModel _unique_NoModel = new DielectricConstantModel(0);
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DielectricConstantModel NoModel
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return DielectricConstantModel._unique_NoModel;
            }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoModel
        {
            [DebuggerNonUserCode]
            get
            {
                // The literal must match the tag given to _unique_NoModel.
                return this.Tag == 0;
            }
        }
        
        /// <summary>
        /// Shared instance for tag 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DielectricConstantModel _unique_Fixed = new DielectricConstantModel(1);
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DielectricConstantModel Fixed
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return DielectricConstantModel._unique_Fixed;
            }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFixed
        {
            [DebuggerNonUserCode]
            get
            {
                // Must match the tag given to _unique_Fixed.
                return this.Tag == 1;
            }
        }
        
        /// <summary>
        /// Shared instance for tag 2.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DielectricConstantModel _unique_Aqueous = new DielectricConstantModel(2);
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DielectricConstantModel Aqueous
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return DielectricConstantModel._unique_Aqueous;
            }
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAqueous
        {
            [DebuggerNonUserCode]
            get
            {
                // Must match the tag given to _unique_Aqueous.
                return this.Tag == 2;
            }
        }
        
        /// <summary>
        /// Exposes the tag: 0 NoModel, 1 Fixed, 2 Aqueous.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Called by the DebuggerDisplay attribute on the class to build the debugger text.
        /// </summary>
        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<DielectricConstantModel, string>, Unit, string, string, string>?) new PrintfFormat<FSharpFunc<DielectricConstantModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Formats through the F# %+A structured printer rather than the default type name.
            return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<DielectricConstantModel, string>, Unit, string, string, DielectricConstantModel>?)new PrintfFormat<FSharpFunc<DielectricConstantModel, string>, Unit, string, string, DielectricConstantModel>("%+A")).Invoke(this);
        }
        
        /// <summary>
        /// Orders by tag; for example Aqueous.CompareTo(NoModel) is Sign(2 - 0) = 1, and a null
        /// argument also gives 1.
        /// </summary>
        public int CompareTo(DielectricConstantModel obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return Math.Sign(this.Tag - obj.Tag);
                }
                return 1;
            }
            
            return obj == null ? 0 : -1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type; a null argument
            // gives 1.
            return this.CompareTo((DielectricConstantModel) obj);
        }
        
        /// <summary>
        /// The comparer is unused, and an object of another type throws at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DielectricConstantModel dielectricConstantModel = (DielectricConstantModel) obj;
            if (this != null)
            {
                if (obj != null)
                {
                    // Raw difference, not its sign: Aqueous against NoModel gives 2 - 0 = 2.
                    int result = _tag - dielectricConstantModel._tag;
                    if (result == 0)
                        return 0;

                    return result;
                }

                return 1;
            }

            return dielectricConstantModel == (DielectricConstantModel) null ? 0 : -1;
        }
        
        /// <summary>
        /// Ignores the comparer; same hash as GetHashCode.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this.GetHashCode();
        }

        /// <summary>
        /// The hash is the tag (0, 1 or 2), consistent with tag-based Equals.
        /// </summary>
        [DebuggerHidden]
        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            if (this != null)
            {
                return _tag;
            }
            
            return 0;
        }

        /// <summary>
        /// A type test rather than a cast, so an object of another type gives false rather than an
        /// exception.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                DielectricConstantModel dielectricConstantModel = obj as DielectricConstantModel;
                if (dielectricConstantModel != null)
                    return _tag == dielectricConstantModel._tag;
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Equal exactly when the tags match; null gives false.
        /// </summary>
        [DebuggerHidden]
        [DebuggerNonUserCode]
        public bool Equals(DielectricConstantModel obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return _tag == obj._tag;
                }
                
                return false;
            }
            
            return obj == null;
        }

        /// <summary>
        /// Delegates to the typed Equals; null or another type gives false.
        /// </summary>
        [DebuggerHidden]
        [DebuggerNonUserCode]
        public override bool Equals(object obj)
        {
            DielectricConstantModel dielectricConstantModel = obj as DielectricConstantModel;
            if (dielectricConstantModel != null)
                return this.Equals(dielectricConstantModel);
            return false;
        }
    }

    
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class ElsAdaptiveFieldStrength : IEquatable<ElsAdaptiveFieldStrength>, IStructuralEquatable,
        IComparable<ElsAdaptiveFieldStrength>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Names the integer of each case (High 0, Medium 1, Low 2, VeryLow 3), matching the
        /// constructor arguments below, so code can branch on Tags.High and so on instead of bare
        /// literals.
        /// </summary>
        public static class Tags { public const int High = 0; public const int Medium = 1; public const int Low = 2; public const int VeryLow = 3; }
        /// <summary>
        /// Sole state, holding one of the four Tags values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        
        /// <summary>
        /// Static fields are initialised in text order when the type is first used, so each case
        /// instance exists before any property returns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly UserParameters.ElsAdaptiveFieldStrength _unique_High =
            new UserParameters.ElsAdaptiveFieldStrength(0);
        
        /// <summary>
        /// Shared instance for Tags.Medium.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly UserParameters.ElsAdaptiveFieldStrength _unique_Medium =
            new UserParameters.ElsAdaptiveFieldStrength(1);
        
        /// <summary>
        /// Shared instance for Tags.Low.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly UserParameters.ElsAdaptiveFieldStrength _unique_Low =
            new UserParameters.ElsAdaptiveFieldStrength(2);
        
        /// <summary>
        /// Shared instance for Tags.VeryLow.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly UserParameters.ElsAdaptiveFieldStrength _unique_VeryLow =
            new UserParameters.ElsAdaptiveFieldStrength(3);
        
        /// <summary>
        /// Internal, so only this assembly can create instances beyond the four shared ones.
        /// </summary>
        [DebuggerNonUserCode]
        internal ElsAdaptiveFieldStrength(int _tag)
        {
            this._tag = _tag;
        }
        
        /// <summary>
        /// Returns the shared tag-0 instance; its UnionCase 0 attribute agrees with Tags.High.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static UserParameters.ElsAdaptiveFieldStrength High
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return UserParameters.ElsAdaptiveFieldStrength._unique_High;
            }
        }
    }
    }
}
