/*
 * Holds the immutable preset data for an instrument: a flat legacy Preset record, a newer
 * DynamoPreset that wraps a cuvette-or-plate union, and the SLS union with its two payload
 * records. Each union and record type implements structural equality, ordering and hashing by
 * walking its fields in a fixed order. Nested values are handled through their own comparer-aware
 * CompareTo, Equals and GetHashCode, so a comparer passed in at the top reaches every level.
 * DynamoPreset.FromLegacy is the conversion path. It resolves the legacy solvent and cuvette names
 * against supplied lists, rebuilds the SLS case with instrument constants, and packs the result
 * into the cuvette case using the name-matching predicates and comparison helpers at the end.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;


namespace TORRETO.DynamoCore.Common
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Presets
  {
    /// <summary>
    /// Closed set of three cases: NoSls (a shared singleton, tag 0), MolarMass (tag 1) and
    /// ParticleConcentration (tag 2), the last two each carrying one payload record. The
    /// constructor is internal, so only the nested case classes derive from it. Tag, the Is*
    /// properties and type tests on the nested classes are the ways to tell the cases apart.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PresetSlsParameters : IEquatable<PresetSlsParameters>, IStructuralEquatable, IComparable<PresetSlsParameters>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Single instance for the payload-free case; the NoSls property returns this same object on
      /// every call, and it is the only _NoSls created here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly PresetSlsParameters _unique_NoSls = new _NoSls();

      /// <summary>
      /// Internal so code outside the assembly cannot derive new cases; the Tag, Equals and
      /// CompareTo logic below assumes only the three nested classes exist.
      /// </summary>
      [DebuggerNonUserCode]
      internal PresetSlsParameters()
      {
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static PresetSlsParameters NoSls
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return _unique_NoSls;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNoSls
      {
        [DebuggerNonUserCode]
        get
        {
          // Uses a type test rather than a reference comparison with _unique_NoSls, so any _NoSls
          // instance reports true.
          return this is _NoSls;
        }
      }

      /// <summary>
      /// Wraps the payload exactly as given, with no null check, so a null item is stored and only
      /// fails later when the payload's own methods are called on it.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static PresetSlsParameters NewMolarMass(PresetMolarMassParameters item)
      {
        return new MolarMass(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMolarMass
      {
        [DebuggerNonUserCode]
        get
        {
          return this is MolarMass;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static PresetSlsParameters NewParticleConcentration(PresetParticleConcParamaters item)
      {
        return new ParticleConcentration(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsParticleConcentration
      {
        [DebuggerNonUserCode]
        get
        {
          return this is ParticleConcentration;
        }
      }

      /// <summary>
      /// Numbers the cases 0, 1 and 2 in declaration order; any instance that is neither
      /// ParticleConcentration nor MolarMass falls to 0, the NoSls case. CompareTo orders different
      /// cases by the difference of two tags, and GetHashCode returns this value directly for
      /// NoSls.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int result;
          if (this is ParticleConcentration)
          {
            result = 2;
          }
          else if (this is MolarMass)
          {
            result = 1;
          }
          else
          {
            result = 0;
          }

          return result;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Supplies the text for the DebuggerDisplay attribute on this type and its cases, using
        // the structured %A printer with its own format string instead of the one ToString uses.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetSlsParameters, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Renders the whole value, including the nested payload record, through F#'s structured %A
        // printer, so the output grows whenever a payload gains fields.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetSlsParameters, string>, Unit, string, string, PresetSlsParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by case, then by payload. Different cases return thisTag - objTag; for
      /// example, MolarMass (1) against ParticleConcentration (2) gives -1, and
      /// ParticleConcentration against NoSls gives 2, so callers must look only at the sign. A null
      /// argument sorts before any value, giving 1. Same-case payloads are compared with the F#
      /// generic comparer.
      /// </summary>
      public int CompareTo(PresetSlsParameters obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          int thisTag = Tag;
          int objTag = obj.Tag;
          if (thisTag == objTag)
          {
            if (this is MolarMass thisMolarMass)
            {
              MolarMass objMolarMass = (MolarMass)obj;
              return thisMolarMass.item.CompareTo(objMolarMass.item, LanguagePrimitives.GenericComparer);
            }

            if (this is ParticleConcentration thisParticleConcentration)
            {
              ParticleConcentration objParticleConcentration = (ParticleConcentration)obj;
              return thisParticleConcentration.item.CompareTo(objParticleConcentration.item, LanguagePrimitives.GenericComparer);
            }

            // Both sides are NoSls, and there is no payload to compare, so they are equal.
            return 0;
          }

          return thisTag - objTag;
        }

        return 1;
      }

      /// <summary>
      /// Casts directly, so an object of another type throws InvalidCastException instead of
      /// returning a result. A null object becomes a null PresetSlsParameters and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((PresetSlsParameters)obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, but the supplied comparer is passed down to the
      /// payload's CompareTo. This lets Preset.CompareTo thread its own comparer through the SLS
      /// field.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PresetSlsParameters presetSlsParameters = (PresetSlsParameters)obj;
        if (this == null)
        {
          return (presetSlsParameters == null) ? 0 : (-1);
        }

        if (presetSlsParameters != null)
        {
          int thisTag = Tag;
          int objTag = presetSlsParameters.Tag;
          if (thisTag == objTag)
          {
            if (this is MolarMass thisMolarMass)
            {
              MolarMass objMolarMass = (MolarMass)presetSlsParameters;
              return thisMolarMass.item.CompareTo(objMolarMass.item, comp);
            }

            if (this is ParticleConcentration thisParticleConcentration)
            {
              ParticleConcentration objParticleConcentration = (ParticleConcentration)presetSlsParameters;
              return thisParticleConcentration.item.CompareTo(objParticleConcentration.item, comp);
            }

            return 0;
          }

          return thisTag - objTag;
        }

        return 1;
      }

      /// <summary>
      /// Mixes a per-case seed into the payload hash. For MolarMass, seed 1 gives (1 &lt;&lt; 6) +
      /// (1 &gt;&gt; 2) = 64; for ParticleConcentration, seed 2 gives 128 + 0 = 128. The fixed
      /// constant -1640531527 and the payload hash are added to that. NoSls has no payload and
      /// returns its tag, 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }

        int num;
        if (this is MolarMass molarMass)
        {
          num = 1;
          num = -1640531527 + (molarMass.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }

        if (this is ParticleConcentration particleConcentration)
        {
          num = 2;
          num = -1640531527 + (particleConcentration.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }

        return Tag;
      }

      /// <summary>
      /// Delegates with the F# generic equality comparer, so the parameterless and comparer-based
      /// hashes agree for the same value. It is sealed, so no case can change it.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false for null, for an object that is not a PresetSlsParameters, and for different
      /// tags. Same-case payloads are compared with the given comparer, and two NoSls values are
      /// equal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (!(obj is PresetSlsParameters presetSlsParameters))
        {
          return false;
        }

        if (Tag == presetSlsParameters.Tag)
        {
          if (this is MolarMass thisMolarMass)
          {
            MolarMass objMolarMass = (MolarMass)presetSlsParameters;
            return thisMolarMass.item.Equals(objMolarMass.item, comp);
          }

          if (this is ParticleConcentration thisParticleConcentration)
          {
            ParticleConcentration objParticleConcentration = (ParticleConcentration)presetSlsParameters;
            return thisParticleConcentration.item.Equals(objParticleConcentration.item, comp);
          }

          return true;
        }

        return false;
      }

      /// <summary>
      /// Returns the payload as Some only for the MolarMass case. The null returned otherwise is
      /// F#'s None, so C# callers must test for null before reading Value.
      /// </summary>
      public FSharpOption<PresetMolarMassParameters> MolarMassParams
      {
        get
        {
          if (this is MolarMass molarMass)
          {
            return FSharpOption<PresetMolarMassParameters>.Some(molarMass.item);
          }

          return null;
        }
      }

      /// <summary>
      /// Mirror of MolarMassParams for the ParticleConcentration case; null (None) for NoSls and
      /// MolarMass.
      /// </summary>
      public FSharpOption<PresetParticleConcParamaters> ParticleConcentrationParams
      {
        get
        {
          if (this is ParticleConcentration particleConcentration)
          {
            return FSharpOption<PresetParticleConcParamaters>.Some(particleConcentration.item);
          }

          return null;
        }
      }

      /// <summary>
      /// Case and payload equality using each payload's typed Equals, which for the particle record
      /// counts two NaN values as equal. No comparer is involved in this overload.
      /// </summary>
      public bool Equals(PresetSlsParameters obj)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (obj == null)
        {
          return false;
        }

        if (Tag == obj.Tag)
        {
          if (this is MolarMass thisMolarMass)
          {
            MolarMass objMolarMass = (MolarMass)obj;
            return thisMolarMass.item.Equals(objMolarMass.item);
          }

          if (this is ParticleConcentration thisParticleConcentration)
          {
            ParticleConcentration objParticleConcentration = (ParticleConcentration)obj;
            return thisParticleConcentration.item.Equals(objParticleConcentration.item);
          }

          return true;
        }

        return false;
      }

      /// <summary>
      /// Null and objects of other types fail the as-cast and return false before the typed Equals
      /// runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        PresetSlsParameters presetSlsParameters = obj as PresetSlsParameters;
        if (presetSlsParameters != null)
        {
          return Equals(presetSlsParameters);
        }

        return false;
      }

      /// <summary>
      /// Payload-free case; its only instance is the shared _unique_NoSls, and NoSlsDebugView is
      /// its debugger proxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(NoSlsDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _NoSls : PresetSlsParameters
      {
        [DebuggerNonUserCode]
        internal _NoSls()
        {
        }
      }

      /// <summary>
      /// Case carrying a PresetMolarMassParameters. The field is internal and readonly, so outside
      /// the assembly the payload is reachable only through Item or MolarMassParams.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MolarMassDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MolarMass : PresetSlsParameters
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PresetMolarMassParameters item;

        [DebuggerNonUserCode]
        internal MolarMass(PresetMolarMassParameters item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public PresetMolarMassParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Case carrying a PresetParticleConcParamaters, built by NewParticleConcentration and read
      /// through Item or ParticleConcentrationParams.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ParticleConcentrationDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ParticleConcentration : PresetSlsParameters
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PresetParticleConcParamaters item;

        [DebuggerNonUserCode]
        internal ParticleConcentration(PresetParticleConcParamaters item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public PresetParticleConcParamaters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy chosen by DebuggerTypeProxy on _NoSls. Its only field is hidden from the
      /// debugger, so this case shows no members.
      /// </summary>
      [SpecialName]
      internal class NoSlsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _NoSls _obj;

        [DebuggerNonUserCode]
        public NoSlsDebugView(_NoSls obj)
        {
          _obj = obj;
        }
      }

      /// <summary>
      /// Debugger proxy that hides the raw reference and shows only Item, read from the wrapped
      /// case on each access.
      /// </summary>
      [SpecialName]
      internal class MolarMassDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MolarMass _obj;

        [DebuggerNonUserCode]
        public MolarMassDebugView(MolarMass obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public PresetMolarMassParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for the ParticleConcentration case, exposing its payload as Item in the
      /// same way as MolarMassDebugView.
      /// </summary>
      [SpecialName]
      internal class ParticleConcentrationDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ParticleConcentration _obj;

        [DebuggerNonUserCode]
        public ParticleConcentrationDebugView(ParticleConcentration obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public PresetParticleConcParamaters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }

    /// <summary>
    /// Two-case union: CuvetteParameters (tag 0) and PlateParameters (tag 1), each wrapping the
    /// matching UserParameters record. Unlike PresetSlsParameters, there is no payload-free case.
    /// Every method below therefore treats anything that is not CuvetteParameters as
    /// PlateParameters and casts to it directly.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PresetUserParameters : IEquatable<PresetUserParameters>, IStructuralEquatable, IComparable<PresetUserParameters>, IComparable, IStructuralComparable
    {
      [DebuggerNonUserCode]
      internal PresetUserParameters()
      {
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static PresetUserParameters NewCuvetteParameters(UserParameters.CuvetteUserParameters item)
      {
        return new CuvetteParameters(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCuvetteParameters
      {
        [DebuggerNonUserCode]
        get
        {
          return this is CuvetteParameters;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static PresetUserParameters NewPlateParameters(UserParameters.PlateUserParameters item)
      {
        return new PlateParameters(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPlateParameters
      {
        [DebuggerNonUserCode]
        get
        {
          return this is PlateParameters;
        }
      }

      /// <summary>
      /// Only PlateParameters is tested; every other instance, which here can only be
      /// CuvetteParameters, reports 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int result;
          if (this is PlateParameters)
          {
            result = 1;
          }
          else
          {
            result = 0;
          }

          return result;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetUserParameters, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetUserParameters, string>, Unit, string, string, PresetUserParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Different cases order by tag difference, so a cuvette value (0) sorts before a plate value
      /// (1), giving -1. Within one case, the payloads are compared with the F# generic comparer.
      /// The fall-through casts both sides to PlateParameters; it relies on there being only two
      /// cases and on equal tags.
      /// </summary>
      public int CompareTo(PresetUserParameters obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          int thisTag = Tag;
          int objTag = obj.Tag;
          if (thisTag == objTag)
          {
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            if (this is CuvetteParameters thisCuvette)
            {
              CuvetteParameters objCuvette = (CuvetteParameters)obj;
              return thisCuvette.item.CompareTo(objCuvette.item, genericComparer);
            }

            PlateParameters thisPlate = (PlateParameters)this;
            PlateParameters objPlate = (PlateParameters)obj;
            return thisPlate.item.CompareTo(objPlate.item, genericComparer);
          }

          return thisTag - objTag;
        }

        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((PresetUserParameters)obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, with the caller's comparer passed to the payload
      /// instead of the generic one. DynamoPreset.CompareTo reaches this method.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PresetUserParameters presetUserParameters = (PresetUserParameters)obj;
        if (this == null)
        {
          return (presetUserParameters == null) ? 0 : (-1);
        }

        if (presetUserParameters != null)
        {
          int thisTag = Tag;
          int objTag = presetUserParameters.Tag;
          if (thisTag == objTag)
          {
            if (this is CuvetteParameters thisCuvette)
            {
              CuvetteParameters objCuvette = (CuvetteParameters)presetUserParameters;
              return thisCuvette.item.CompareTo(objCuvette.item, comp);
            }

            PlateParameters thisPlate = (PlateParameters)this;
            PlateParameters objPlate = (PlateParameters)presetUserParameters;
            return thisPlate.item.CompareTo(objPlate.item, comp);
          }

          return thisTag - objTag;
        }

        return 1;
      }

      /// <summary>
      /// The cuvette seed 0 contributes (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0, so its hash is
      /// -1640531527 plus the payload hash. The plate seed 1 contributes 64 before the constant and
      /// the payload hash are added.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }

        int num;
        if (this is CuvetteParameters cuvetteParameters)
        {
          num = 0;
          num = -1640531527 + (cuvetteParameters.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }

        PlateParameters plateParameters = (PlateParameters)this;
        num = 1;
        num = -1640531527 + (plateParameters.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false for null, for other types and for differing tags. Otherwise it compares the
      /// payloads of the shared case with the supplied comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (!(obj is PresetUserParameters presetUserParameters))
        {
          return false;
        }

        if (Tag == presetUserParameters.Tag)
        {
          if (this is CuvetteParameters thisCuvette)
          {
            CuvetteParameters objCuvette = (CuvetteParameters)presetUserParameters;
            return thisCuvette.item.Equals(objCuvette.item, comp);
          }

          PlateParameters thisPlate = (PlateParameters)this;
          PlateParameters objPlate = (PlateParameters)presetUserParameters;
          return thisPlate.item.Equals(objPlate.item, comp);
        }

        return false;
      }

      /// <summary>
      /// Typed equality: a null argument is false, differing tags are false, and matching cases
      /// defer to the payload record's own Equals.
      /// </summary>
      public bool Equals(PresetUserParameters obj)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (obj == null)
        {
          return false;
        }

        if (Tag == obj.Tag)
        {
          if (this is CuvetteParameters thisCuvette)
          {
            CuvetteParameters objCuvette = (CuvetteParameters)obj;
            return thisCuvette.item.Equals(objCuvette.item);
          }

          PlateParameters thisPlate = (PlateParameters)this;
          PlateParameters objPlate = (PlateParameters)obj;
          return thisPlate.item.Equals(objPlate.item);
        }

        return false;
      }

      /// <summary>
      /// The as-cast turns null and foreign types into false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        PresetUserParameters presetUserParameters = obj as PresetUserParameters;
        if (presetUserParameters != null)
        {
          return Equals(presetUserParameters);
        }

        return false;
      }

      /// <summary>
      /// Cuvette case. DynamoPreset.FromLegacy always produces this case when it converts a legacy
      /// preset.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CuvetteParametersDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CuvetteParameters : PresetUserParameters
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UserParameters.CuvetteUserParameters item;

        [DebuggerNonUserCode]
        internal CuvetteParameters(UserParameters.CuvetteUserParameters item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public UserParameters.CuvetteUserParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Plate case, built only through the public NewPlateParameters factory.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(PlateParametersDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PlateParameters : PresetUserParameters
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UserParameters.PlateUserParameters item;

        [DebuggerNonUserCode]
        internal PlateParameters(UserParameters.PlateUserParameters item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public UserParameters.PlateUserParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy showing the cuvette payload as Item while hiding the wrapped case object.
      /// </summary>
      [SpecialName]
      internal class CuvetteParametersDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CuvetteParameters _obj;

        [DebuggerNonUserCode]
        public CuvetteParametersDebugView(CuvetteParameters obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public UserParameters.CuvetteUserParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy showing the plate payload as Item while hiding the wrapped case object.
      /// </summary>
      [SpecialName]
      internal class PlateParametersDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlateParameters _obj;

        [DebuggerNonUserCode]
        public PlateParametersDebugView(PlateParameters obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public UserParameters.PlateUserParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }

    /// <summary>
    /// Immutable record of four molar-mass settings. FromLegacy reads them back and passes them,
    /// together with SlsConstants, to UserParameters.MolarMassParameters. Fields are set once in
    /// the constructor and exposed only through getters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class PresetMolarMassParameters : IEquatable<PresetMolarMassParameters>, IStructuralEquatable, IComparable<PresetMolarMassParameters>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _rgModel;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _a2;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _c;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _dndc;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int rgModel
      {
        get
        {
          return _rgModel;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double A2
      {
        get
        {
          return _a2;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double C
      {
        get
        {
          return _c;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double dndc
      {
        get
        {
          return _dndc;
        }
      }

      /// <summary>
      /// Stores the values as given, without range checks; NaN, negative or zero values are kept.
      /// </summary>
      public PresetMolarMassParameters(int rgModel, double a2, double c, double dndc)
      {
        _rgModel = rgModel;
        _a2 = a2;
        _c = c;
        _dndc = dndc;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetMolarMassParameters, string>, Unit, string, string, PresetMolarMassParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares rgModel first with a three-way integer test; for example, 2 against 5 gives -1
      /// and returns at once. Only on a tie are both records handed to Presets.jh.
      /// </summary>
      public int CompareTo(PresetMolarMassParameters obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          int num;
          int num2 = _rgModel;
          int num3 = obj._rgModel;
          num = (num2 > num3) ? 1 : ((num2 < num3) ? (-1) : 0);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          return Presets.jh(this, obj, null);
        }

        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((PresetMolarMassParameters)obj);
      }

      /// <summary>
      /// Same rgModel-first ordering as the typed overload, but a tie is handed to Presets.ji
      /// together with the supplied comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PresetMolarMassParameters presetMolarMassParameters = (PresetMolarMassParameters)obj;
        if (this == null)
        {
          return (presetMolarMassParameters == null) ? 0 : (-1);
        }

        if (presetMolarMassParameters != null)
        {
          int num;
          int num2 = _rgModel;
          int num3 = presetMolarMassParameters._rgModel;
          num = ((num2 > num3) ? 1 : ((num2 < num3) ? (-1) : 0));
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          return Presets.ji(comp, this, presetMolarMassParameters, null);
        }

        return 1;
      }

      /// <summary>
      /// Combines the fields in reverse declaration order: dndc, C, A2, then rgModel. Each step
      /// adds the field hash to (num &lt;&lt; 6) + (num &gt;&gt; 2) plus the fixed constant.
      /// Starting from 0, the first step is just the constant plus the hash of dndc, because both
      /// shifts of 0 are 0. rgModel enters as its raw int.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        else
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _dndc) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _c) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _a2) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_rgModel + ((num << 6) + (num >> 2)));
          return num;
        }
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares all four fields with ==, so a record whose double field is NaN does not equal
      /// itself here. The comparer argument is not used for any field.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (!(obj is PresetMolarMassParameters presetMolarMassParameters))
          {
            return false;
          }

          if (_rgModel == presetMolarMassParameters._rgModel && _a2 == presetMolarMassParameters._a2 && _c == presetMolarMassParameters._c)
          {
            return _dndc == presetMolarMassParameters._dndc;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// The field comparison is delegated to Presets.jj; a null argument is passed on to that call
      /// as well.
      /// </summary>
      public bool Equals(PresetMolarMassParameters obj)
      {
        if (this != null)
        {
          return Presets.jj(this, obj, null);
        }

        return obj == null;
      }

      /// <summary>
      /// Null and foreign types give false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        PresetMolarMassParameters presetMolarMassParameters = obj as PresetMolarMassParameters;
        if (presetMolarMassParameters != null)
        {
          return Equals(presetMolarMassParameters);
        }

        return false;
      }
    }

    /// <summary>
    /// Immutable record of a material name with sampleRealRi and sampleImaginaryRi values.
    /// FromLegacy copies these, together with SlsConstants, into
    /// UserParameters.ParticleConcParamaters.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class PresetParticleConcParamaters : IEquatable<PresetParticleConcParamaters>, IStructuralEquatable, IComparable<PresetParticleConcParamaters>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _material;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _sampleRealRi;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _sampleImaginaryRi;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string material
      {
        get
        {
          return _material;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double sampleRealRi
      {
        get
        {
          return _sampleRealRi;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double sampleImaginaryRi
      {
        get
        {
          return _sampleImaginaryRi;
        }
      }

      /// <summary>
      /// Stores the values unchecked. A null material is allowed: hashing maps it to 0, and
      /// string.Equals treats two nulls as equal.
      /// </summary>
      public PresetParticleConcParamaters(string material, double sampleRealRi, double sampleImaginaryRi)
      {
        _material = material;
        _sampleRealRi = sampleRealRi;
        _sampleImaginaryRi = sampleImaginaryRi;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PresetParticleConcParamaters, string>, Unit, string, string, PresetParticleConcParamaters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Null handling is done here; the field-by-field ordering of material, real value and
      /// imaginary value is done in CompareParticleConcParameters.
      /// </summary>
      public int CompareTo(PresetParticleConcParamaters obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          return Presets.CompareParticleConcParameters(this, obj, null);
        }

        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((PresetParticleConcParamaters)obj);
      }

      /// <summary>
      /// Casts first, so a foreign type throws. Ordering then goes through
      /// CompareParticleConcParametersWith, which uses the supplied comparer only for NaN
      /// fallbacks.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PresetParticleConcParamaters presetParticleConcParamaters = (PresetParticleConcParamaters)obj;
        if (this == null)
        {
          return (presetParticleConcParamaters == null) ? 0 : (-1);
        }

        if (presetParticleConcParamaters != null)
        {
          return Presets.CompareParticleConcParametersWith(comp, this, presetParticleConcParamaters, null);
        }

        return 1;
      }

      /// <summary>
      /// Folds the fields in reverse order: sampleImaginaryRi, sampleRealRi, then material. The
      /// doubles go through the supplied comparer. The material uses its own string GetHashCode,
      /// with 0 for null.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        else
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sampleImaginaryRi) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sampleRealRi) + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          string text = _material;
          int hashCode;
          if (text == null)
          {
            hashCode = 0;
          }
          else
          {
            hashCode = text.GetHashCode();
          }

          num = num2 + (hashCode + ((num << 6) + (num >> 2)));
          return num;
        }
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Material must match by ordinal string.Equals, and the two doubles by ==, so a NaN field
      /// never matches here. The comparer argument is not consulted.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (!(obj is PresetParticleConcParamaters presetParticleConcParamaters))
          {
            return false;
          }

          if (string.Equals(_material, presetParticleConcParamaters._material) && _sampleRealRi == presetParticleConcParamaters._sampleRealRi)
          {
            return _sampleImaginaryRi == presetParticleConcParamaters._sampleImaginaryRi;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Equality that accounts for NaN: a pair of doubles matches if they are equal or both NaN,
      /// so a record holding NaN equals itself through this overload. The material must match
      /// exactly, ordinal and case-sensitive. A null argument returns false.
      /// </summary>
      public bool Equals(PresetParticleConcParamaters obj)
      {
        if (this != null)
        {
          if (obj != null && string.Equals(_material, obj._material))
          {
            double num = _sampleRealRi;
            double num2 = obj._sampleRealRi;
            // For example, 1.5 against 1.5 passes ==; NaN against NaN fails == but passes the
            // IsNaN pair; NaN against 1.5 fails both.
            if ((num == num2) ? true : (double.IsNaN(num) && double.IsNaN(num2)))
            {
              num = _sampleImaginaryRi;
              num2 = obj._sampleImaginaryRi;
              // Same NaN rule as the real value, written as an early exit: unequal values still
              // match only when both are NaN.
              if (num != num2)
              {
                if (double.IsNaN(num))
                {
                  return double.IsNaN(num2);
                }

                return false;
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
      /// Null and foreign types give false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        PresetParticleConcParamaters presetParticleConcParamaters = obj as PresetParticleConcParamaters;
        if (presetParticleConcParamaters != null)
        {
          return Equals(presetParticleConcParamaters);
        }

        return false;
      }
    }

    /// <summary>
    /// Flat legacy preset record with sixteen fields. They cover measurement and acquisition
    /// counts, timing, temperature control, the solvent and cuvette referenced by name, the SLS
    /// union, optional ELS settings and the wavelength class. It is the input to
    /// DynamoPreset.FromLegacy, which replaces the two names with resolved objects.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class Preset : IEquatable<Preset>, IStructuralEquatable, IComparable<Preset>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _id;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;

      /// <summary>
      /// Compared as a number and folded into 32 bits for hashing; no unit or calendar meaning is
      /// applied here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal long _date;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numberOfMeasurements;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numberOfAcquisitions;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _acquisitionTime;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperature;

      /// <summary>
      /// F# option in which null means None, so hashing, equality and ordering go through the F#
      /// generic helpers rather than instance calls.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _postCollectionSetPoint;

      /// <summary>
      /// Methods call CompareTo, Equals and GetHashCode on this value directly, so it must be set.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal UserParameters.TemperatureLock _temperatureLock;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _pressurize;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _equilibrationTime;

      /// <summary>
      /// Key that FromLegacy looks up in the solvent list with an exact ordinal match, falling back
      /// to water when nothing matches.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _solventName;

      /// <summary>
      /// Key that FromLegacy looks up in the cuvette list with an exact ordinal match, falling back
      /// to the default quartz cuvette.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _cuvetteName;

      /// <summary>
      /// Methods call CompareTo, Equals and GetHashCode on this field directly, so it is expected
      /// to hold a case object (NoSls for none) rather than null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PresetSlsParameters _slsParameters;

      /// <summary>
      /// Optional ELS settings; FromLegacy passes them unchanged into the cuvette parameters.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<UserParameters.ElsParameters> _elsParameters;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal InstrumentConstants.WavelengthClass _wavelengthClass;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int Id
      {
        get
        {
          return _id;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name
      {
        get
        {
          return _name;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public long date
      {
        get
        {
          return _date;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public int numberOfMeasurements
      {
        get
        {
          return _numberOfMeasurements;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public int numberOfAcquisitions
      {
        get
        {
          return _numberOfAcquisitions;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double acquisitionTime
      {
        get
        {
          return _acquisitionTime;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double temperature
      {
        get
        {
          return _temperature;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpOption<double> postCollectionSetPoint
      {
        get
        {
          return _postCollectionSetPoint;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public UserParameters.TemperatureLock temperatureLock
      {
        get
        {
          return _temperatureLock;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public bool pressurize
      {
        get
        {
          return _pressurize;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public double equilibrationTime
      {
        get
        {
          return _equilibrationTime;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public string solventName
      {
        get
        {
          return _solventName;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public string cuvetteName
      {
        get
        {
          return _cuvetteName;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public PresetSlsParameters slsParameters
      {
        get
        {
          return _slsParameters;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public FSharpOption<UserParameters.ElsParameters> elsParameters
      {
        get
        {
          return _elsParameters;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public InstrumentConstants.WavelengthClass wavelengthClass
      {
        get
        {
          return _wavelengthClass;
        }
      }

      /// <summary>
      /// Stores all sixteen values as given, without validation; the record has no setters, so
      /// these values are final.
      /// </summary>
      public Preset(int id, string name, long date, int numberOfMeasurements, int numberOfAcquisitions, double acquisitionTime, double temperature, FSharpOption<double> postCollectionSetPoint, UserParameters.TemperatureLock temperatureLock, bool pressurize, double equilibrationTime, string solventName, string cuvetteName, PresetSlsParameters slsParameters, FSharpOption<UserParameters.ElsParameters> elsParameters, InstrumentConstants.WavelengthClass wavelengthClass)
      {
        _id = id;
        _name = name;
        _date = date;
        _numberOfMeasurements = numberOfMeasurements;
        _numberOfAcquisitions = numberOfAcquisitions;
        _acquisitionTime = acquisitionTime;
        _temperature = temperature;
        _postCollectionSetPoint = postCollectionSetPoint;
        _temperatureLock = temperatureLock;
        _pressurize = pressurize;
        _equilibrationTime = equilibrationTime;
        _solventName = solventName;
        _cuvetteName = cuvetteName;
        _slsParameters = slsParameters;
        _elsParameters = elsParameters;
        _wavelengthClass = wavelengthClass;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Preset, string>, Unit, string, string, Preset>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Delegates to the comparer overload with the F# generic comparer, so both entry points
      /// share one field order.
      /// </summary>
      public int CompareTo(Preset obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((Preset)obj);
      }

      /// <summary>
      /// Lexicographic comparison in declaration order: the first field that differs decides the
      /// result, and later fields are not read. Integers, longs and bools give -1, 0 or 1. Strings
      /// use ordinal comparison, so "B" sorts before "a". Doubles fall back to the comparer only
      /// when none of &lt;, &gt; and == holds.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Preset preset = (Preset)obj;
        if (this == null)
        {
          return (preset == null) ? 0 : (-1);
        }

        if (preset != null)
        {
          int num;
          int num2 = _id;
          int num3 = preset._id;
          num = ((num2 > num3) ? 1 : ((num2 < num3) ? (-1) : 0));
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          // CompareOrdinal may return any negative or positive number, not only -1 or 1. A null
          // name sorts before a non-null one.
          num2 = string.CompareOrdinal(_name, preset._name);
          if (num2 < 0)
          {
            return num2;
          }

          if (num2 > 0)
          {
            return num2;
          }

          long num4 = _date;
          long num5 = preset._date;
          num = ((num4 > num5) ? 1 : ((num4 < num5) ? (-1) : 0));
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          int num6 = _numberOfMeasurements;
          int num7 = preset._numberOfMeasurements;
          int result = ((num6 > num7) ? 1 : ((num6 < num7) ? (-1) : 0));
          if (result < 0)
          {
            return result;
          }

          if (result > 0)
          {
            return result;
          }

          num7 = _numberOfAcquisitions;
          int num8 = preset._numberOfAcquisitions;
          result = ((num7 > num8) ? 1 : ((num7 < num8) ? (-1) : 0));
          if (result < 0)
          {
            return result;
          }

          if (result > 0)
          {
            return result;
          }

          double num9 = _acquisitionTime;
          double num10 = preset._acquisitionTime;
          // The comparer is reached only when a NaN is involved. For example, with 2.0 against
          // NaN, none of 2.0 < NaN, 2.0 > NaN and 2.0 == NaN is true.
          int num11 = (num9 < num10) ? (-1) : ((num9 > num10) ? 1 : ((num9 == num10) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num9, num10)));
          num7 = num11;
          if (num7 < 0)
          {
            return num7;
          }

          if (num7 > 0)
          {
            return num7;
          }

          num9 = _temperature;
          num10 = preset._temperature;
          int num12 = (num9 < num10) ? (-1) : ((num9 > num10) ? 1 : ((num9 == num10) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num9, num10)));
          num8 = num12;
          if (num8 < 0)
          {
            return num8;
          }

          if (num8 > 0)
          {
            return num8;
          }

          // The options are compared through the F# generic helper with the supplied comparer,
          // which handles the null None value on either side.
          int num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _postCollectionSetPoint, preset._postCollectionSetPoint);
          if (num13 < 0)
          {
            return num13;
          }

          if (num13 > 0)
          {
            return num13;
          }

          int num14 = _temperatureLock.CompareTo(preset._temperatureLock, comp);
          if (num14 < 0)
          {
            return num14;
          }

          if (num14 > 0)
          {
            return num14;
          }

          bool other = _pressurize;
          bool other2 = preset._pressurize;
          // Converts the bools to 0 or 1 and subtracts, so true sorts after false: true against
          // false gives 1 - 0 = 1.
          int num15 = (other ? 1 : 0) - (other2 ? 1 : 0);
          if (num15 < 0)
          {
            return num15;
          }

          if (num15 > 0)
          {
            return num15;
          }

          num9 = _equilibrationTime;
          num10 = preset._equilibrationTime;
          int num16 = (num9 < num10) ? (-1) : ((num9 > num10) ? 1 : ((num9 == num10) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num9, num10)));
          int num17 = num16;
          if (num17 < 0)
          {
            return num17;
          }

          if (num17 > 0)
          {
            return num17;
          }

          int num18 = string.CompareOrdinal(_solventName, preset._solventName);
          if (num18 < 0)
          {
            return num18;
          }

          if (num18 > 0)
          {
            return num18;
          }

          int num19 = string.CompareOrdinal(_cuvetteName, preset._cuvetteName);
          if (num19 < 0)
          {
            return num19;
          }

          if (num19 > 0)
          {
            return num19;
          }

          // Uses the union's comparer overload, so different SLS cases order by tag; for example,
          // NoSls sorts before MolarMass.
          int num20 = _slsParameters.CompareTo(preset._slsParameters, comp);
          if (num20 < 0)
          {
            return num20;
          }

          if (num20 > 0)
          {
            return num20;
          }

          int num21 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _elsParameters, preset._elsParameters);
          if (num21 < 0)
          {
            return num21;
          }

          if (num21 > 0)
          {
            return num21;
          }

          // The wavelength class decides only when every earlier field ties, and its result is
          // returned as is.
          InstrumentConstants.WavelengthClass other3 = _wavelengthClass;
          return other3.CompareTo(preset._wavelengthClass, comp);
        }

        return 1;
      }

      /// <summary>
      /// Uses the same mixing step as the payload records, applied from the last field
      /// (wavelengthClass) back to the first (id). Null strings contribute 0, and strings use their
      /// own GetHashCode rather than the comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        else
        {
          int num = 0;
          num = -1640531527 + (_wavelengthClass.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _elsParameters) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_slsParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          string text = _cuvetteName;
          int hashCode;
          if (text == null)
          {
            hashCode = 0;
          }
          else
          {
            hashCode = text.GetHashCode();
          }

          num = num2 + (hashCode + ((num << 6) + (num >> 2)));
          int num3 = -1640531527;
          text = _solventName;
          int hashCode2;
          if (text == null)
          {
            hashCode2 = 0;
          }
          else
          {
            hashCode2 = text.GetHashCode();
          }

          num = num3 + (hashCode2 + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _equilibrationTime) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((_pressurize ? 1 : 0) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_temperatureLock.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _postCollectionSetPoint) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _temperature) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _acquisitionTime) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_numberOfAcquisitions + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_numberOfMeasurements + ((num << 6) + (num >> 2)));
          int num4 = -1640531527;
          long num5 = _date;
          // Folds the 64-bit date into 32 bits by XORing the upper half into the lower before
          // truncating. For example, 0x100000001 gives low bits 1 ^ 1 = 0.
          num = num4 + ((int)(num5 ^ (num5 >> 32)) + ((num << 6) + (num >> 2)));
          int num6 = -1640531527;
          text = _name;
          int hashCode3;
          if (text == null)
          {
            hashCode3 = 0;
          }
          else
          {
            hashCode3 = text.GetHashCode();
          }

          num = num6 + (hashCode3 + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_id + ((num << 6) + (num >> 2)));
          return num;
        }
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Uses plain == on the three doubles, so NaN fields never match here. The options,
      /// temperature lock, SLS union, ELS option and wavelength class receive the supplied
      /// comparer. The checks short-circuit in field order.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (!(obj is Preset preset))
        {
          return false;
        }

        if (_id == preset._id && string.Equals(_name, preset._name) && _date == preset._date && _numberOfMeasurements == preset._numberOfMeasurements && _numberOfAcquisitions == preset._numberOfAcquisitions && _acquisitionTime == preset._acquisitionTime && _temperature == preset._temperature && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _postCollectionSetPoint, preset._postCollectionSetPoint))
        {
          if (_temperatureLock.Equals(preset._temperatureLock, comp) && _pressurize == preset._pressurize && _equilibrationTime == preset._equilibrationTime && string.Equals(_solventName, preset._solventName) && string.Equals(_cuvetteName, preset._cuvetteName))
          {
            if (_slsParameters.Equals(preset._slsParameters, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _elsParameters, preset._elsParameters))
            {
              return _wavelengthClass.Equals(preset._wavelengthClass, comp);
            }

            return false;
          }

          return false;
        }

        return false;
      }

      /// <summary>
      /// Counts two NaN values as equal for the three doubles. The options go through
      /// GenericEqualityERIntrinsic, and the nested values use their typed Equals. Any single
      /// mismatch returns false.
      /// </summary>
      public bool Equals(Preset obj)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (obj == null)
        {
          return false;
        }

        if (_id == obj._id && string.Equals(_name, obj._name) && _date == obj._date && _numberOfMeasurements == obj._numberOfMeasurements && _numberOfAcquisitions == obj._numberOfAcquisitions
          && (_acquisitionTime == obj._acquisitionTime || (double.IsNaN(_acquisitionTime) && double.IsNaN(obj._acquisitionTime)))
          && (_temperature == obj._temperature || (double.IsNaN(_temperature) && double.IsNaN(obj._temperature)))
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_postCollectionSetPoint, obj._postCollectionSetPoint) && _temperatureLock.Equals(obj._temperatureLock) && _pressurize == obj._pressurize
          && (_equilibrationTime == obj._equilibrationTime || (double.IsNaN(_equilibrationTime) && double.IsNaN(obj._equilibrationTime)))
          && string.Equals(_solventName, obj._solventName) && string.Equals(_cuvetteName, obj._cuvetteName) && _slsParameters.Equals(obj._slsParameters) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_elsParameters, obj._elsParameters))
        {
          return _wavelengthClass.Equals(obj._wavelengthClass);
        }

        return false;
      }

      /// <summary>
      /// Null and foreign types give false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Preset preset = obj as Preset;
        if (preset != null)
        {
          return Equals(preset);
        }

        return false;
      }
    }

    /// <summary>
    /// Newer preset shape: identity (id, name, date), a PresetUserParameters union holding cuvette
    /// or plate settings, and the wavelength class. FromLegacy builds one from a Preset.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class DynamoPreset : IEquatable<DynamoPreset>, IStructuralEquatable, IComparable<DynamoPreset>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _id;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal long _date;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PresetUserParameters _userParameters;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal InstrumentConstants.WavelengthClass _wavelengthClass;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int id
      {
        get
        {
          return _id;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name
      {
        get
        {
          return _name;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public long date
      {
        get
        {
          return _date;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public PresetUserParameters userParameters
      {
        get
        {
          return _userParameters;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public InstrumentConstants.WavelengthClass wavelengthClass
      {
        get
        {
          return _wavelengthClass;
        }
      }

      public DynamoPreset(int id, string name, long date, PresetUserParameters userParameters, InstrumentConstants.WavelengthClass wavelengthClass)
      {
        _id = id;
        _name = name;
        _date = date;
        _userParameters = userParameters;
        _wavelengthClass = wavelengthClass;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DynamoPreset, string>, Unit, string, string, DynamoPreset>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Null sorts first, as in the other records. A non-null argument goes through the comparer
      /// overload with the F# generic comparer.
      /// </summary>
      public int CompareTo(DynamoPreset obj)
      {
        if (this == null)
        {
          return (obj == null) ? 0 : (-1);
        }

        if (obj != null)
        {
          return CompareTo(obj, LanguagePrimitives.GenericComparer);
        }

        return 1;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((DynamoPreset)obj);
      }

      /// <summary>
      /// Compares in this order: id, then name by ordinal, then date, then the user-parameter
      /// union, then the wavelength class. When id, name and date tie, a cuvette preset sorts
      /// before a plate preset, because the union compares tags first.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DynamoPreset dynamoPreset = (DynamoPreset)obj;
        if (this == null)
        {
          return (dynamoPreset == null) ? 0 : (-1);
        }

        if (dynamoPreset != null)
        {
          int num;
          int num2 = _id;
          int num3 = dynamoPreset._id;
          num = ((num2 > num3) ? 1 : ((num2 < num3) ? (-1) : 0));
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          num2 = string.CompareOrdinal(_name, dynamoPreset._name);
          if (num2 < 0)
          {
            return num2;
          }

          if (num2 > 0)
          {
            return num2;
          }

          long num4 = _date;
          long num5 = dynamoPreset._date;
          num = ((num4 > num5) ? 1 : ((num4 < num5) ? (-1) : 0));
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          int num6 = _userParameters.CompareTo(dynamoPreset._userParameters, comp);
          if (num6 < 0)
          {
            return num6;
          }

          if (num6 > 0)
          {
            return num6;
          }

          InstrumentConstants.WavelengthClass other = _wavelengthClass;
          return other.CompareTo(dynamoPreset._wavelengthClass, comp);
        }

        return 1;
      }

      /// <summary>
      /// Mixes wavelengthClass, userParameters, the folded date, the name (0 when null) and finally
      /// id. Each step applies the same shift-and-add pattern.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        else
        {
          int num = 0;
          num = -1640531527 + (_wavelengthClass.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          int num2 = -1640531527;
          long num3 = _date;
          num = num2 + ((int)(num3 ^ (num3 >> 32)) + ((num << 6) + (num >> 2)));
          int num4 = -1640531527;
          string text = _name;
          int hashCode;
          if (text == null)
          {
            hashCode = 0;
          }
          else
          {
            hashCode = text.GetHashCode();
          }

          num = num4 + (hashCode + ((num << 6) + (num >> 2)));
          num = -1640531527 + (_id + ((num << 6) + (num >> 2)));
          return num;
        }
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// The identity fields must match exactly; the union and the wavelength class are then
      /// compared with the supplied comparer. The checks stop at the first mismatch.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (!(obj is DynamoPreset dynamoPreset))
          {
            return false;
          }

          if (_id == dynamoPreset._id && string.Equals(_name, dynamoPreset._name) && _date == dynamoPreset._date)
          {
            if (_userParameters.Equals(dynamoPreset._userParameters, comp))
            {
              return _wavelengthClass.Equals(dynamoPreset._wavelengthClass, comp);
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Typed equality over the same five fields, using the union's and the wavelength class's own
      /// Equals.
      /// </summary>
      public bool Equals(DynamoPreset obj)
      {
        if (this == null)
        {
          return obj == null;
        }

        if (obj == null)
        {
          return false;
        }

        if (_id == obj._id && string.Equals(_name, obj._name) && _date == obj._date && _userParameters.Equals(obj._userParameters))
        {
          return _wavelengthClass.Equals(obj._wavelengthClass);
        }

        return false;
      }

      public sealed override bool Equals(object obj)
      {
        DynamoPreset dynamoPreset = obj as DynamoPreset;
        if (dynamoPreset != null)
        {
          return Equals(dynamoPreset);
        }

        return false;
      }

      /// <summary>
      /// Converts a legacy Preset into a DynamoPreset in the cuvette case. Solvent and cuvette
      /// names are matched exactly and case-sensitively; the first list entry with a matching name
      /// wins. When nothing matches, including when a list is empty, Solvents.water and
      /// Cuvettes.defaultQuartz are used, so an unknown name does not stop the conversion. The SLS
      /// case is rebuilt with slsConstants.
      /// </summary>
      [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
      public static DynamoPreset FromLegacy(Preset preset, InstrumentConstants.SlsConstants slsConstants, FSharpList<Solvents.Solvent> solvents, FSharpList<Cuvettes.Cuvette> cuvettes)
      {
        // TryFind returns the first solvent whose name equals the preset's solventName; a null
        // result is F#'s None.
        FSharpOption<Solvents.Solvent> fSharpOption = ListModule.TryFind<Solvents.Solvent>(new SolventNameMatches(preset), solvents);
        // Falls back to water when no name matched, so a preset saved with a solvent missing from
        // the list still converts.
        Solvents.Solvent solvent = ((fSharpOption == null) ? Solvents.water : fSharpOption.Value);
        FSharpOption<Cuvettes.Cuvette> fSharpOption2 = ListModule.TryFind<Cuvettes.Cuvette>(new CuvetteNameMatches(preset), cuvettes);
        // The same fallback for the cuvette, using Cuvettes.defaultQuartz.
        Cuvettes.Cuvette cuvette = ((fSharpOption2 == null) ? Cuvettes.defaultQuartz : fSharpOption2.Value);
        PresetSlsParameters presetSlsParameters = preset._slsParameters;
        UserParameters.SlsParameters slsParameters;
        // Copies each legacy payload's fields into the new parameter type together with
        // slsConstants. For example, a MolarMass preset becomes SlsParameters.MolarMass built from
        // slsConstants, rgModel, A2, C and dndc, in that order.
        if (presetSlsParameters is PresetSlsParameters.MolarMass molarMass)
        {
          PresetMolarMassParameters item = molarMass.item;
          slsParameters = UserParameters.SlsParameters.NewMolarMass(new UserParameters.MolarMassParameters(slsConstants, item._rgModel, item._a2, item._c, item._dndc));
        }
        else if (presetSlsParameters is PresetSlsParameters.ParticleConcentration particleConcentration)
        {
          PresetParticleConcParamaters item2 = particleConcentration.item;
          slsParameters = UserParameters.SlsParameters.NewParticleConcentration(new UserParameters.ParticleConcParamaters(slsConstants, item2._material, item2._sampleRealRi, item2._sampleImaginaryRi));
        }
        else
        {
          // Any other case, which here can only be NoSls, maps to SlsParameters.NoSls.
          slsParameters = UserParameters.SlsParameters.NoSls;
        }

        // Builds the cuvette payload positionally, so the argument order must match the
        // UserParameters.CuvetteUserParameters constructor. The literal false sits between the
        // post-collection set point and the ELS parameters and is not taken from the legacy
        // preset.
        PresetUserParameters presetUserParameters = PresetUserParameters.NewCuvetteParameters(new UserParameters.CuvetteUserParameters(preset._numberOfMeasurements, preset._numberOfAcquisitions, preset._acquisitionTime, preset._temperature, preset._temperatureLock, preset._pressurize, preset._equilibrationTime, solvent, cuvette, slsParameters, preset._postCollectionSetPoint, false, preset._elsParameters));

        // Keeps the legacy id, name, date and wavelength class, so converted presets keep the same
        // identity fields that DynamoPreset uses for ordering and equality.
        return new DynamoPreset(preset._id, preset._name, preset._date, presetUserParameters, preset._wavelengthClass);
      }
    }

    /// <summary>
    /// Predicate object passed to ListModule.TryFind in FromLegacy. It holds the preset and tests
    /// each solvent's name against the preset's _solventName with ordinal, case-sensitive
    /// string.Equals; two null names count as a match.
    /// </summary>
    [Serializable]
    internal sealed class SolventNameMatches : FSharpFunc<Solvents.Solvent, bool>
    {
      public Preset preset;

      [DebuggerNonUserCode]
      internal SolventNameMatches(Preset preset)
      {
        this.preset = preset;
      }

      public override bool Invoke(Solvents.Solvent solvent)
      {
        return string.Equals(solvent._name, preset._solventName);
      }
    }

    /// <summary>
    /// Predicate object for the cuvette lookup in FromLegacy. It compares each cuvette's name with
    /// the preset's _cuvetteName by ordinal string.Equals.
    /// </summary>
    [Serializable]
    internal sealed class CuvetteNameMatches : FSharpFunc<Cuvettes.Cuvette, bool>
    {
      public Preset preset;

      [DebuggerNonUserCode]
      internal CuvetteNameMatches(Preset preset)
      {
        this.preset = preset;
      }

      public override bool Invoke(Cuvettes.Cuvette cuvette)
      {
        return string.Equals(cuvette._name, preset._cuvetteName);
      }
    }

    /// <summary>
    /// Field ordering used by the typed CompareTo of the particle record: material by ordinal
    /// comparison, then sampleRealRi, then sampleImaginaryRi. Doubles use &lt;, &gt; and == first
    /// and fall to the F# generic comparer only when one side is NaN. Both arguments must be
    /// non-null; the caller checks this before calling.
    /// </summary>
    internal static int CompareParticleConcParameters(PresetParticleConcParamaters presetParticleConcParamaters, PresetParticleConcParamaters obj, Unit unitVar)
    {
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      // For example, "Silica" against "latex" compares 'S' (83) with 'l' (108), giving a negative
      // result, so the material decides before any number is read.
      int num = string.CompareOrdinal(presetParticleConcParamaters._material, obj._material);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      int num2;
      double num3 = presetParticleConcParamaters._sampleRealRi;
      double otherValue = obj._sampleRealRi;
      int num4;
      if (num3 < otherValue)
      {
        num4 = -1;
      }
      else if (num3 > otherValue)
      {
        num4 = 1;
      }
      else if (num3 == otherValue)
      {
        num4 = 0;
      }
      else
      {
        num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num3, otherValue);
      }

      num2 = num4;
      if (num2 < 0)
      {
        return num2;
      }

      if (num2 > 0)
      {
        return num2;
      }

      num3 = presetParticleConcParamaters._sampleImaginaryRi;
      otherValue = obj._sampleImaginaryRi;
      if (num3 < otherValue)
      {
        return -1;
      }

      if (num3 > otherValue)
      {
        return 1;
      }

      if (num3 == otherValue)
      {
        return 0;
      }

      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num3, otherValue);
    }

    /// <summary>
    /// Same order as CompareParticleConcParameters, but the NaN fallback uses the supplied comparer
    /// instead of the generic one. CompareTo(object, IComparer) on the particle record calls it.
    /// </summary>
    internal static int CompareParticleConcParametersWith(IComparer comp, PresetParticleConcParamaters presetParticleConcParamaters, PresetParticleConcParamaters objTemp, Unit unitVar)
    {
      int num = string.CompareOrdinal(presetParticleConcParamaters._material, objTemp._material);
      if (num < 0)
      {
        return num;
      }

      if (num > 0)
      {
        return num;
      }

      int num2;
      double num3 = presetParticleConcParamaters._sampleRealRi;
      double otherValue = objTemp._sampleRealRi;
      int num4;
      if (num3 < otherValue)
      {
        num4 = -1;
      }
      else if (num3 > otherValue)
      {
        num4 = 1;
      }
      else if (num3 == otherValue)
      {
        num4 = 0;
      }
      else
      {
        num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, otherValue);
      }

      num2 = num4;
      if (num2 < 0)
      {
        return num2;
      }

      if (num2 > 0)
      {
        return num2;
      }

      num3 = presetParticleConcParamaters._sampleImaginaryRi;
      otherValue = objTemp._sampleImaginaryRi;
      if (num3 < otherValue)
      {
        return -1;
      }

      if (num3 > otherValue)
      {
        return 1;
      }

      if (num3 == otherValue)
      {
        return 0;
      }

      // Reached only when sampleImaginaryRi is NaN on one or both sides, because the three direct
      // tests above all failed.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, otherValue);
    }
  }
}
