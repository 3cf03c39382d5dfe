/*
 * Defines the message protocol for a temperature-settings actor and a function object that handles
 * those messages. The message type is a two-case union: N2PurgeAlwaysOn carries one bool, and
 * RePublishTemperatureSetting carries nothing and is served from a single shared instance. The
 * union compares, hashes and tests equality by case first and then by the bool payload.
 * TemperatureSettingsHandler maps each message to a HandleMessagesResult. It holds the
 * DynamoConfig, the config path and an actor reference that accepts TemperatureSettings values,
 * all fixed at construction. One static NLog logger, named after the module, is shared by the
 * module's code.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akkling;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using NLog;
using static WAkka.Simple.Actions;
using static TORRETO.Dynamo.Management.XML.Config;

namespace TORRETO.Dynamo.Management.DataManagement
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class TemperatureSettingsActor
  {
    /// <summary>
    /// Created once per type load, and shared by everything in this module that logs.
    /// </summary>
    internal static readonly Logger logger = LogManager.GetLogger("TORRETO.Dynamo.Management.DataManagement.TemperatureSettingsActor");

    /// <summary>
    /// Abstract base of the two message cases. The constructor is internal, so code outside this
    /// assembly cannot add cases. Tag gives 0 for N2PurgeAlwaysOn and 1 for
    /// RePublishTemperatureSetting.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TemperatureSettingsActorMsg : IEquatable<TemperatureSettingsActorMsg>, IStructuralEquatable, IComparable<TemperatureSettingsActorMsg>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The one instance handed out for the payload-less case, so sending it repeatedly allocates
      /// nothing new.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly TemperatureSettingsActorMsg _unique_RePublishTemperatureSetting = new _RePublishTemperatureSetting();

      [DebuggerNonUserCode]
      internal TemperatureSettingsActorMsg()
      {
      }

      /// <summary>
      /// Builds case 0. Each call allocates a new N2PurgeAlwaysOn, so two instances with the same
      /// flag are equal by Equals but are not the same reference.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static TemperatureSettingsActorMsg NewN2PurgeAlwaysOn(bool item)
      {
        return new N2PurgeAlwaysOn(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsN2PurgeAlwaysOn
      {
        [DebuggerNonUserCode]
        get
        {
          return this is N2PurgeAlwaysOn;
        }
      }

      /// <summary>
      /// Returns the shared instance every time rather than constructing one.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static TemperatureSettingsActorMsg RePublishTemperatureSetting
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return _unique_RePublishTemperatureSetting;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsRePublishTemperatureSetting
      {
        [DebuggerNonUserCode]
        get
        {
          return this is _RePublishTemperatureSetting;
        }
      }

      /// <summary>
      /// Any instance that is not the re-publish case reports 0. CompareTo, Equals and GetHashCode
      /// repeat this same test inline.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int num;
          if (this is _RePublishTemperatureSetting)
          {
            num = 1;
          }
          else
          {
            num = 0;
          }
          return num;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Uses the "%+0.8A" structured format for debugger display, which bounds how much nesting
        // is rendered.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureSettingsActorMsg, string>>(new PrintfFormat<FSharpFunc<TemperatureSettingsActorMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureSettingsActorMsg, string>>(new PrintfFormat<FSharpFunc<TemperatureSettingsActorMsg, string>, Unit, string, string, TemperatureSettingsActorMsg>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag first, so every N2PurgeAlwaysOn sorts before RePublishTemperatureSetting.
      /// Two N2PurgeAlwaysOn values order false before true: N2PurgeAlwaysOn(false) against
      /// N2PurgeAlwaysOn(true) gives 0 - 1 = -1. A non-null instance compared with null gives 1.
      /// </summary>
      public int CompareTo(TemperatureSettingsActorMsg obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            TemperatureSettingsActorMsg temperatureSettingsActorMsg = this;
            int num;
            if (temperatureSettingsActorMsg is _RePublishTemperatureSetting)
            {
              num = 1;
            }
            else
            {
              num = 0;
            }
            int num2 = num;
            TemperatureSettingsActorMsg temperatureSettingsActorMsg2 = obj;
            int num3;
            if (temperatureSettingsActorMsg2 is _RePublishTemperatureSetting)
            {
              num3 = 1;
            }
            else
            {
              num3 = 0;
            }
            int num4 = num3;
            // Tags differ, so the subtraction yields -1 or 1 depending on which side is the
            // re-publish case.
            if (num2 == num4)
            {
              if (this is N2PurgeAlwaysOn)
              {
                N2PurgeAlwaysOn obj2 = (N2PurgeAlwaysOn)this;
                N2PurgeAlwaysOn n2PurgeAlwaysOn = (N2PurgeAlwaysOn)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                bool item = obj2.item;
                bool item2 = n2PurgeAlwaysOn.item;
                // Maps each bool to 0 or 1 and subtracts, so the result is always -1, 0 or 1.
                return (item ? 1 : 0) - (item2 ? 1 : 0);
              }
              return 0;
            }
            return num2 - num4;
          }
          return 1;
        }
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// The cast throws InvalidCastException when obj is some other non-null type. A null obj
      /// passes the cast and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((TemperatureSettingsActorMsg)obj);
      }

      /// <summary>
      /// Applies the same tag-then-flag ordering as CompareTo(TemperatureSettingsActorMsg), for
      /// callers that go through IStructuralComparable.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        TemperatureSettingsActorMsg temperatureSettingsActorMsg = (TemperatureSettingsActorMsg)obj;
        if (this != null)
        {
          if ((TemperatureSettingsActorMsg)obj != null)
          {
            TemperatureSettingsActorMsg temperatureSettingsActorMsg2 = this;
            int num;
            if (temperatureSettingsActorMsg2 is _RePublishTemperatureSetting)
            {
              num = 1;
            }
            else
            {
              num = 0;
            }
            int num2 = num;
            TemperatureSettingsActorMsg temperatureSettingsActorMsg3 = temperatureSettingsActorMsg;
            int num3;
            if (temperatureSettingsActorMsg3 is _RePublishTemperatureSetting)
            {
              num3 = 1;
            }
            else
            {
              num3 = 0;
            }
            int num4 = num3;
            if (num2 == num4)
            {
              if (this is N2PurgeAlwaysOn)
              {
                N2PurgeAlwaysOn n2PurgeAlwaysOn = (N2PurgeAlwaysOn)this;
                N2PurgeAlwaysOn n2PurgeAlwaysOn2 = (N2PurgeAlwaysOn)temperatureSettingsActorMsg;
                bool item = n2PurgeAlwaysOn.item;
                bool item2 = n2PurgeAlwaysOn2.item;
                return (item ? 1 : 0) - (item2 ? 1 : 0);
              }
              return 0;
            }
            return num2 - num4;
          }
          return 1;
        }
        if ((TemperatureSettingsActorMsg)obj != null)
        {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// The hash depends on case and payload. N2PurgeAlwaysOn(false) hashes to -1640531527 and
      /// N2PurgeAlwaysOn(true) to -1640531526, because num is 0 and both shifts add nothing. The
      /// re-publish case hashes to its tag, 1. Equal values therefore always share a hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          if (this is N2PurgeAlwaysOn)
          {
            N2PurgeAlwaysOn n2PurgeAlwaysOn = (N2PurgeAlwaysOn)this;
            num = 0;
            return -1640531527 + ((n2PurgeAlwaysOn.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          }
          TemperatureSettingsActorMsg temperatureSettingsActorMsg = this;
          int num2;
          if (temperatureSettingsActorMsg is _RePublishTemperatureSetting)
          {
            num2 = 1;
          }
          else
          {
            num2 = 0;
          }
          return num2;
        }
        return 0;
      }

      /// <summary>
      /// Routes through the structural overload with the generic equality comparer, so both hashing
      /// paths agree.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false when obj is null or not a TemperatureSettingsActorMsg. Otherwise it matches
      /// tags and then, for N2PurgeAlwaysOn, the bool payloads.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          TemperatureSettingsActorMsg temperatureSettingsActorMsg = obj as TemperatureSettingsActorMsg;
          if (temperatureSettingsActorMsg != null)
          {
            TemperatureSettingsActorMsg temperatureSettingsActorMsg2 = this;
            int num;
            if (temperatureSettingsActorMsg2 is _RePublishTemperatureSetting)
            {
              num = 1;
            }
            else
            {
              num = 0;
            }
            int num2 = num;
            TemperatureSettingsActorMsg temperatureSettingsActorMsg3 = temperatureSettingsActorMsg;
            int num3;
            if (temperatureSettingsActorMsg3 is _RePublishTemperatureSetting)
            {
              num3 = 1;
            }
            else
            {
              num3 = 0;
            }
            int num4 = num3;
            if (num2 == num4)
            {
              if (this is N2PurgeAlwaysOn)
              {
                N2PurgeAlwaysOn n2PurgeAlwaysOn = (N2PurgeAlwaysOn)this;
                N2PurgeAlwaysOn n2PurgeAlwaysOn2 = (N2PurgeAlwaysOn)temperatureSettingsActorMsg;
                return n2PurgeAlwaysOn.item == n2PurgeAlwaysOn2.item;
              }
              return true;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Same test as the structural overload, typed for IEquatable. Two re-publish messages are
      /// always equal, and two N2PurgeAlwaysOn messages are equal only when their flags match.
      /// </summary>
      public bool Equals(TemperatureSettingsActorMsg obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            TemperatureSettingsActorMsg temperatureSettingsActorMsg = this;
            int num;
            if (temperatureSettingsActorMsg is _RePublishTemperatureSetting)
            {
              num = 1;
            }
            else
            {
              num = 0;
            }
            int num2 = num;
            TemperatureSettingsActorMsg temperatureSettingsActorMsg2 = obj;
            int num3;
            if (temperatureSettingsActorMsg2 is _RePublishTemperatureSetting)
            {
              num3 = 1;
            }
            else
            {
              num3 = 0;
            }
            int num4 = num3;
            if (num2 == num4)
            {
              if (this is N2PurgeAlwaysOn)
              {
                N2PurgeAlwaysOn n2PurgeAlwaysOn = (N2PurgeAlwaysOn)this;
                N2PurgeAlwaysOn n2PurgeAlwaysOn2 = (N2PurgeAlwaysOn)obj;
                return n2PurgeAlwaysOn.item == n2PurgeAlwaysOn2.item;
              }
              return true;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Returns false for null and foreign types before delegating, so this override never throws
      /// on a mismatched argument.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        TemperatureSettingsActorMsg temperatureSettingsActorMsg = obj as TemperatureSettingsActorMsg;
        if (temperatureSettingsActorMsg != null)
        {
          return Equals(temperatureSettingsActorMsg);
        }
        return false;
      }

      /// <summary>
      /// Message case 0, carrying whether N2 purge is always on. Build it with NewN2PurgeAlwaysOn,
      /// because its constructor is internal.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(CaseN2PurgeAlwaysOnDebugTypeProxy))]
      public class N2PurgeAlwaysOn : TemperatureSettingsActorMsg
      {
        /// <summary>
        /// Read directly by CompareTo, Equals and GetHashCode, and exposed publicly only through
        /// Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        [DebuggerNonUserCode]
        internal N2PurgeAlwaysOn(bool item)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }

      /// <summary>
      /// Payload-less case 1. It is internal, so outside callers reach it only through the
      /// RePublishTemperatureSetting property and test for it with IsRePublishTemperatureSetting.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Case_RePublishTemperatureSettingDebugTypeProxy))]
      internal class _RePublishTemperatureSetting : TemperatureSettingsActorMsg
      {
        [DebuggerNonUserCode]
        internal _RePublishTemperatureSetting()
        {
        }
      }

      /// <summary>
      /// Debugger view for case 0, showing only the Item flag instead of the raw field.
      /// </summary>
      [SpecialName]
      internal class CaseN2PurgeAlwaysOnDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal N2PurgeAlwaysOn _obj;

        [DebuggerNonUserCode]
        public CaseN2PurgeAlwaysOnDebugTypeProxy(N2PurgeAlwaysOn obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view for the payload-less case, so it exposes no members.
      /// </summary>
      [SpecialName]
      internal class Case_RePublishTemperatureSettingDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _RePublishTemperatureSetting _obj;

        [DebuggerNonUserCode]
        public Case_RePublishTemperatureSettingDebugTypeProxy(_RePublishTemperatureSetting obj)
        {
          _obj = obj;
        }
      }
    }

    [Serializable]
    internal sealed partial class TemperatureSettingsHandler : FSharpFunc<TemperatureSettingsActorMsg, HandleMessagesResult<TemperatureSettingsActorMsg, Unit>>
    {
      /// <summary>
      /// Configuration captured when the handler is constructed. The field is public and not
      /// readonly, so it can be replaced after construction.
      /// </summary>
      public DynamoConfig config;

      /// <summary>
      /// File path paired with config, stored exactly as passed in.
      /// </summary>
      public string configPath;

      /// <summary>
      /// Actor reference that accepts TemperatureSettings values, the message type that this
      /// handler's publisher receives.
      /// </summary>
      public IActorRef<TemperatureSettings> pub;

      /// <summary>
      /// Stores all three arguments as given, without copying or validating them.
      /// </summary>
      [DebuggerNonUserCode]
      internal TemperatureSettingsHandler(DynamoConfig config, string configPath, IActorRef<TemperatureSettings> pub)
      {
        this.config = config;
        this.configPath = configPath;
        this.pub = pub;
      }
    }
  }
}
