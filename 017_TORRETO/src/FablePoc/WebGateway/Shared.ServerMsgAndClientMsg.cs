/*
 * Defines equality, ordering, hashing and text formatting for two message types: ServerMsg, which
 * pairs an integer client id with a ServerRequest, and ClientMsg, a tagged union of thirteen cases
 * told apart by an integer tag. ClientMsg values come from its static New* factories or the shared
 * Ping instance, and the Is* properties and the comparison switch all read the tag stored by the
 * constructor. Both types compare a leading key first (the client id or the tag) and only then
 * compare fields or payloads, so sorting groups messages by client or by case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;


namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {

    public sealed partial class ServerMsg : IEquatable<ServerMsg>, IComparable<ServerMsg>, IStructuralEquatable, IComparable, IStructuralComparable {

      /// <summary>
      /// Formats the whole value with the %+0.8A pattern, which differs from the %+A pattern that
      /// ToString uses.
      /// </summary>
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<ServerMsg, string>>(new PrintfFormat<FSharpFunc<ServerMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      public override string ToString() => PrintFormatToString<FSharpFunc<ServerMsg, string>>(new PrintfFormat<FSharpFunc<ServerMsg, string>, Unit, string, string, ServerMsg>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by client id first and compares the requests through the generic comparer only when
      /// the ids tie. For example, ids 3 and 7 give a negative result without the requests being
      /// compared. A null argument returns 1, so null sorts before any value.
      /// </summary>
      public int CompareTo(ServerMsg obj) {
        if (obj is null) {
          return 1;
        }

        int result = this._clientId.CompareTo(obj._clientId);
        if (result != 0) {
          return result;
        }

        return this._request.CompareTo((object)obj._request, LanguagePrimitives.GenericComparer);
      }

      /// <summary>
      /// A non-ServerMsg argument makes the cast throw InvalidCastException, while null casts to
      /// null and returns 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((ServerMsg)obj);

      /// <summary>
      /// Uses the same ordering as the typed overload but passes the caller's comparer to the
      /// request. The cast runs before the null check, so an argument of the wrong type throws
      /// instead of returning 1.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        ServerMsg s = (ServerMsg)obj;

        if (s is null) {
          return 1;
        }

        int result = this._clientId.CompareTo(s._clientId);
        if (result != 0) {
          return result;
        }

        return this._request.CompareTo((object)s._request, comp);
      }

      /// <summary>
      /// Starts at zero and folds in the request hash, then the client id, each time adding the
      /// constant and a shifted copy of the running value. The first step therefore reduces to
      /// -1640531527 plus the request hash. Swapping the two folds would change every hash value.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        int num = 0;
        num = -1640531527 + (this._request.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this._clientId + ((num << 6) + (num >> 2)));

        return num;
      }

      /// <summary>
      /// Routes through the generic equality comparer so the default hash agrees with the
      /// structural overload.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// The as-cast makes null or a different type return false instead of throwing. The requests
      /// are compared only when the client ids match.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        ServerMsg other = obj as ServerMsg;
        if (other is null) {
          return false;
        }

        return this._clientId == other._clientId && this._request.Equals((object)other._request, comp);
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int ClientId => this._clientId;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ServerRequest Request => this._request;

      /// <summary>
      /// Since this is always a ServerMsg, the nested conditional reduces to this: false when obj
      /// is null, otherwise true only if the client ids match and the requests are equal.
      /// </summary>
      public bool Equals(ServerMsg obj) {
        return this is ServerMsg ? obj is ServerMsg ? (this._clientId == ((ServerMsg)obj)._clientId ? this._request.Equals(((ServerMsg)obj)._request) : false) : false : !(obj is ServerMsg);
      }

      /// <summary>
      /// A null argument or one of another type yields false before the typed overload runs.
      /// </summary>
      public sealed override bool Equals(object obj) {
        return !(obj is ServerMsg) ? false : this.Equals((ServerMsg)obj);
      }
    }

    [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class ClientMsg : IEquatable<ClientMsg>, IComparable<ClientMsg>, IStructuralEquatable, IComparable, IStructuralComparable {
      /// <summary>
      /// These numbers are also hard-coded in each Is* property and in the CompareTo switch, so any
      /// renumbering here must be repeated in both places.
      /// </summary>
      public static class Tags { public const int Challenge = 0; public const int RegistrationNeeded = 1; public const int Ping = 2; public const int AdvancedSettingsStoreResponse = 3; public const int AnalyticsStoreResponse = 4; public const int ClientStoreResponse = 5; public const int ExperimentStoreResponse = 6; public const int ExportStoreResponse = 7; public const int InstrumentStoreResponse = 8; public const int PresetStoreResponse = 9; public const int ResultStoreResponse = 10; public const int WorkflowStoreResponse = 11; public const int CatastrophicError = 12; }
      /// <summary>
      /// Set once by the constructor. The tag drives Tag, every Is* check and the first step of
      /// ordering.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Ping has no data, so a single instance with tag 2 is created once and returned on every
      /// access.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly static ClientMsg _unique_Ping = new ClientMsg(2);

      /// <summary>
      /// The tag is stored without a range check. A value outside 0 to 12 makes every Is* property
      /// false and falls to the switch default in CompareTo.
      /// </summary>
      [DebuggerNonUserCode]
      internal ClientMsg(int _tag) {
        this._tag = _tag;
      }

      /// <summary>
      /// Builds the Challenge case and returns it typed as the base ClientMsg, the same pattern
      /// that the other New* factories follow.
      /// </summary>
      public static ClientMsg NewChallenge(int _index, string _guid, string _serverIp, int _port) {
        return (ClientMsg)new ClientMsg.Challenge(_index, _guid, _serverIp, _port);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsChallenge => this.Tag == 0;

      public static ClientMsg NewRegistrationNeeded(string _serverIp, int _port) {
        return (ClientMsg)new ClientMsg.RegistrationNeeded(_serverIp, _port);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsRegistrationNeeded => this.Tag == 1;

      /// <summary>
      /// Returns the same shared instance on every call instead of allocating a new one.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public static ClientMsg Ping => ClientMsg._unique_Ping;

      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsPing => this.Tag == 2;

      public static ClientMsg NewAdvancedSettingsStoreResponse(AdvancedSettingsStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.AdvancedSettingsStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsAdvancedSettingsStoreResponse => this.Tag == 3;

      public static ClientMsg NewAnalyticsStoreResponse(AnalyticsStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.AnalyticsStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsAnalyticsStoreResponse => this.Tag == 4;

      public static ClientMsg NewClientStoreResponse(ClientStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.ClientStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsClientStoreResponse => this.Tag == 5;

      public static ClientMsg NewExperimentStoreResponse(ExperimentStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.ExperimentStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsExperimentStoreResponse => this.Tag == 6;

      public static ClientMsg NewExportStoreResponse(ExportStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.ExportStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsExportStoreResponse => this.Tag == 7;

      public static ClientMsg NewInstrumentStoreResponse(InstrumentStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.InstrumentStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsInstrumentStoreResponse => this.Tag == 8;

      public static ClientMsg NewPresetStoreResponse(PresetStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.PresetStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsPresetStoreResponse => this.Tag == 9;

      public static ClientMsg NewResultStoreResponse(ResultStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.ResultStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsResultStoreResponse => this.Tag == 10;

      public static ClientMsg NewWorkflowStoreResponse(WorkflowStoreResponseMsg item){
      	return (ClientMsg)new ClientMsg.WorkflowStoreResponse(item);
      }
      
    	[DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsWorkflowStoreResponse => this.Tag == 11;

      public static ClientMsg NewCatastrophicError(string _details) {
        return (ClientMsg)new ClientMsg.CatastrophicError(_details);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public bool IsCatastrophicError => this.Tag == 12;

      [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
      public int Tag => this._tag;

      [DebuggerNonUserCode]
      internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<ClientMsg, string>>(new PrintfFormat<FSharpFunc<ClientMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      public override string ToString() => PrintFormatToString<FSharpFunc<ClientMsg, string>>(new PrintfFormat<FSharpFunc<ClientMsg, string>, Unit, string, string, ClientMsg>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by case first and by case contents second. A null argument returns 1, and values
      /// with different tags never reach the field comparisons.
      /// </summary>
      public int CompareTo(ClientMsg obj) {
        if (obj is null) {
          return 1;
        }

        // Subtracting the tags gives the case order directly. For example, Challenge (0) against
        // CatastrophicError (12) returns -12. Tags stay within 0 to 12, so the subtraction cannot
        // overflow.
        if (this._tag != obj._tag) {
          return this._tag - obj._tag;
        }

        IComparer comparer = LanguagePrimitives.GenericComparer;

        // Both values now share a tag, so both casts in each branch target the same case type.
        switch (this.Tag) {
          case 0: {
            ClientMsg.Challenge self = (ClientMsg.Challenge)this;
            ClientMsg.Challenge other = (ClientMsg.Challenge)obj;

            // Challenge compares index, then guid, then server IP, then port, and stops at the
            // first difference. The strings use ordinal comparison, so the result does not depend
            // on culture.
            int result = self._index.CompareTo(other._index);
            if (result != 0) {
              return result;
            }

            result = string.CompareOrdinal(self._guid, other._guid);
            if (result != 0) {
              return result;
            }

            result = string.CompareOrdinal(self._serverIp, other._serverIp);
            if (result != 0) {
              return result;
            }

            return self._port.CompareTo(other._port);
          }
          case 1: {
            ClientMsg.RegistrationNeeded self = (ClientMsg.RegistrationNeeded)this;
            ClientMsg.RegistrationNeeded other = (ClientMsg.RegistrationNeeded)obj;

            // RegistrationNeeded orders by server IP (ordinal) and then by port.
            int result = string.CompareOrdinal(self._serverIp, other._serverIp);
            if (result != 0) {
              return result;
            }

            return self._port.CompareTo(other._port);
          }
          // The store-response cases delegate to their payload's structural CompareTo and pass the
          // generic comparer.
          case 3:
            return ((ClientMsg.AdvancedSettingsStoreResponse)this).item.CompareTo(((ClientMsg.AdvancedSettingsStoreResponse)obj).item, comparer);
          case 4:
            return ((ClientMsg.AnalyticsStoreResponse)this).item.CompareTo(((ClientMsg.AnalyticsStoreResponse)obj).item, comparer);
          case 5:
            return ((ClientMsg.ClientStoreResponse)this).item.CompareTo(((ClientMsg.ClientStoreResponse)obj).item, comparer);
          case 6:
            return ((ClientMsg.ExperimentStoreResponse)this).item.CompareTo(((ClientMsg.ExperimentStoreResponse)obj).item, comparer);
          case 7:
            return ((ClientMsg.ExportStoreResponse)this).item.CompareTo(((ClientMsg.ExportStoreResponse)obj).item, comparer);
          case 8:
            return ((ClientMsg.InstrumentStoreResponse)this).item.CompareTo(((ClientMsg.InstrumentStoreResponse)obj).item, comparer);
          case 9:
            return ((ClientMsg.PresetStoreResponse)this).item.CompareTo(((ClientMsg.PresetStoreResponse)obj).item, comparer);
          case 10:
            return ((ClientMsg.ResultStoreResponse)this).item.CompareTo(((ClientMsg.ResultStoreResponse)obj).item, comparer);
          case 11:
            return ((ClientMsg.WorkflowStoreResponse)this).item.CompareTo(((ClientMsg.WorkflowStoreResponse)obj).item, comparer);
          // CatastrophicError orders only by its details text, using ordinal comparison.
          case 12:
            return string.CompareOrdinal(((ClientMsg.CatastrophicError)this)._details, ((ClientMsg.CatastrophicError)obj)._details);
          // Ping (tag 2) reaches this branch. It has no fields, so two Pings compare as equal.
          default:
            return 0;
        }
      }

      /// <summary>
      /// A non-ClientMsg argument throws on the cast, while null returns 1 through the typed
      /// overload.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((ClientMsg)obj);

    }
  }
}
