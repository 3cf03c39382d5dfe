/*
 * Gives the ServerRequest union its structural ordering, hashing and equality, and declares its
 * first case subclasses. Each case holds one readonly payload and passes a fixed tag to the base
 * constructor. Every member compares tags first, then uses Tag to pick the case and downcasts both
 * sides to that subclass. Plain ints are compared directly, message records through their own
 * comparer-taking methods, and the string/int/bool tuple through F# HashCompare helpers. The
 * number a subclass passes to base must match the case label it is handled under in each of the
 * four switches, or the downcasts there throw InvalidCastException.
 */
namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public partial class ServerRequest : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Orders two requests for IStructuralComparable. Requests are ordered first by tag, so every
      /// request of a lower-numbered case sorts before any of a higher one, and then by payload
      /// within the same case. The comp argument is handed on to the message records and the tuple,
      /// but the two int cases do not use it.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        // A direct cast rather than a type test. A null obj passes through as null and is handled
        // next, but a non-null object of any other type throws InvalidCastException instead of
        // giving a result.
        global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest serverRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest) obj;
        // Any request sorts after null, so the result here is 1.
        if (serverRequest == null)
          return 1;
        // Different cases are ordered by the tag difference alone. For example, tag 1 against tag
        // 4 returns 1 - 4 = -3, so callers should test only the sign, not expect -1 or 1.
        if (this._tag != serverRequest._tag)
          return this._tag - serverRequest._tag;
        // Both sides now share a tag, so each case below can downcast both this and serverRequest
        // to the same subclass.
        switch (this.Tag)
        {
          case 0:
            int challenge1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) this).item;
            int challenge2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) serverRequest).item;
            // (a > b) - (a < b) yields exactly -1, 0 or 1 and, unlike a - b, cannot overflow. For
            // example, items 3 and 9 give 0 - 1 = -1, and items 9 and 3 give 1 - 0 = 1.
            return (challenge1 > challenge2 ? 1 : 0) - (challenge1 < challenge2 ? 1 : 0);
          case 1:
            int pong1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) this).item;
            int pong2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) serverRequest).item;
            // The same sign-only comparison as the ChallengeResponse case, applied to the two Pong
            // items.
            return (pong1 > pong2 ? 1 : 0) - (pong1 < pong2 ? 1 : 0);
          case 2:
            global::TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreRequestMsg advancedSettings1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreRequestMsg advancedSettings2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) serverRequest).item;
            // Within a shared case, the result is whatever the payload's own CompareTo(object,
            // IComparer) returns for the two items, with comp handed on unchanged. Cases 3 to 11
            // below follow the same pattern with their own message types.
            return advancedSettings1.CompareTo((object) advancedSettings2, comp);
          case 3:
            global::TORRETO.FablePoc.WebGateway.Shared.AlarmStoreRequestMsg alarmStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.AlarmStoreRequestMsg alarmStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) serverRequest).item;
            return alarmStoreRequestMsg1.CompareTo((object) alarmStoreRequestMsg2, comp);
          case 4:
            global::TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreRequestMsg analyticsStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreRequestMsg analyticsStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) serverRequest).item;
            return analyticsStoreRequestMsg1.CompareTo((object) analyticsStoreRequestMsg2, comp);
          case 5:
            global::TORRETO.FablePoc.WebGateway.Shared.ExperimentStoreRequestMsg experimentStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.ExperimentStoreRequestMsg experimentStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) serverRequest).item;
            return experimentStoreRequestMsg1.CompareTo((object) experimentStoreRequestMsg2, comp);
          case 6:
            global::TORRETO.FablePoc.WebGateway.Shared.ExportStoreRequestMsg exportStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.ExportStoreRequestMsg exportStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) serverRequest).item;
            return exportStoreRequestMsg1.CompareTo((object) exportStoreRequestMsg2, comp);
          case 7:
            global::TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreRequestMsg storeRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.InstrumentStoreRequestMsg storeRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) serverRequest).item;
            return storeRequestMsg1.CompareTo((object) storeRequestMsg2, comp);
          case 8:
            global::TORRETO.FablePoc.WebGateway.Shared.PresetStoreRequestMsg presetStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.PresetStoreRequestMsg presetStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) serverRequest).item;
            return presetStoreRequestMsg1.CompareTo((object) presetStoreRequestMsg2, comp);
          case 9:
            global::TORRETO.FablePoc.WebGateway.Shared.ResultStoreRequestMsg resultStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.ResultStoreRequestMsg resultStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) serverRequest).item;
            return resultStoreRequestMsg1.CompareTo((object) resultStoreRequestMsg2, comp);
          case 10:
            global::TORRETO.FablePoc.WebGateway.Shared.TemperatureSettingsRequestMsg requestMsg5 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.TemperatureSettingsRequestMsg requestMsg6 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) serverRequest).item;
            return requestMsg5.CompareTo((object) requestMsg6, comp);
          case 11:
            global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreRequestMsg workflowStoreRequestMsg1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) this).item;
            global::TORRETO.FablePoc.WebGateway.Shared.WorkflowStoreRequestMsg workflowStoreRequestMsg2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) serverRequest).item;
            return workflowStoreRequestMsg1.CompareTo((object) workflowStoreRequestMsg2, comp);
          case 12:
            global::System.Tuple<string, int, bool> tuple1 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) this).item;
            global::System.Tuple<string, int, bool> tuple2 = ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) serverRequest).item;
            // Tuple payloads go through F#'s generic comparison with comp, which compares the
            // string, int and bool fields in that order and stops at the first difference.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Tuple<string, int, bool>>(comp, tuple1, tuple2);
          // Reached only for a Tag outside 0 to 12. Because the tags already matched, such a
          // request compares equal to any other request with the same tag.
          default:
            return 0;
        }
      }

      /// <summary>
      /// Hashes for IStructuralEquatable by mixing the case number with the payload's hash. num
      /// first holds the tag and is then replaced by -1640531527 + payloadHash + (tag &lt;&lt; 6) +
      /// (tag &gt;&gt; 2). Since (tag &lt;&lt; 6) + (tag &gt;&gt; 2) is distinct for each tag from
      /// 0 to 12, two requests of different cases with equal payload hashes get different hashes.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        // Each case overwrites this value and the default branch returns early, so this initial 0
        // is never the result.
        int num = 0;
        switch (this.Tag)
        {
          case 0:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse challengeResponse = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) this;
            num = 0;
            // Worked example: tag 0 gives (0 << 6) + (0 >> 2) = 0, so an item of 7 hashes to
            // -1640531527 + 7 = -1640531520. In the default unchecked context, sums beyond the int
            // range wrap instead of throwing.
            num = -1640531527 + challengeResponse.item + (num << 6) + (num >> 2);
            break;
          case 1:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong pong = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) this;
            num = 1;
            // For Pong, tag 1 adds (1 << 6) + (1 >> 2) = 64 + 0, so item 5 hashes to -1640531527 +
            // 5 + 64 = -1640531458.
            num = -1640531527 + pong.item + (num << 6) + (num >> 2);
            break;
          case 2:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest settingsStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) this;
            num = 2;
            // Message payloads contribute their own comparer-taking GetHashCode, so comp reaches
            // them. Tag 2 adds 128 + 0 to that hash, and cases 3 to 11 do the same with their own
            // tag.
            num = -1640531527 + settingsStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 3:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest alarmStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) this;
            num = 3;
            num = -1640531527 + alarmStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 4:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest analyticsStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) this;
            num = 4;
            num = -1640531527 + analyticsStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 5:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest experimentStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) this;
            num = 5;
            num = -1640531527 + experimentStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 6:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest exportStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) this;
            num = 6;
            num = -1640531527 + exportStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 7:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest instrumentStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) this;
            num = 7;
            num = -1640531527 + instrumentStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 8:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest presetStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) this;
            num = 8;
            num = -1640531527 + presetStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 9:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest resultStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) this;
            num = 9;
            num = -1640531527 + resultStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 10:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest settingsRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) this;
            num = 10;
            num = -1640531527 + settingsRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 11:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest workflowStoreRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) this;
            num = 11;
            num = -1640531527 + workflowStoreRequest.item.GetHashCode(comp) + (num << 6) + (num >> 2);
            break;
          case 12:
            global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest testRequest = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) this;
            num = 12;
            // For the tuple, tag 12 adds (12 << 6) + (12 >> 2) = 768 + 3 = 771, and the tuple's
            // part comes from F#'s generic hashing with comp.
            num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Tuple<string, int, bool>>(comp, testRequest.item) + (num << 6) + (num >> 2);
            break;
          default:
            // An unlisted Tag hashes to the tag value itself, with no payload mixed in.
            return this._tag;
        }
        return num;
      }

      /// <summary>
      /// The parameterless override routes through the comparer overload with F#'s
      /// GenericEqualityComparer. Dictionaries and hash sets therefore get the same
      /// tag-plus-payload mix as structural callers.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Structural equality for IStructuralEquatable. It returns false unless obj is a
      /// ServerRequest with the same tag, and otherwise runs a per-case payload check. Unlike
      /// CompareTo, a null or wrong-typed obj gives false rather than an exception.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        if (obj is global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest serverRequest && this._tag == serverRequest._tag)
        {
          switch (this.Tag)
          {
            case 0:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse challengeResponse1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse challengeResponse2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) serverRequest;
              // Int payloads are compared with == and comp is ignored, both here and in the typed
              // Equals below.
              return challengeResponse1.item == challengeResponse2.item;
            case 1:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong pong1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong pong2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) serverRequest;
              return pong1.item == pong2.item;
            case 2:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest settingsStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest settingsStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) serverRequest;
              // Message payloads use their Equals(object, IEqualityComparer) with comp passed on.
              // Cases 3 to 11 repeat this for their own message types.
              return settingsStoreRequest1.item.Equals((object) settingsStoreRequest2.item, comp);
            case 3:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest alarmStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest alarmStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) serverRequest;
              return alarmStoreRequest1.item.Equals((object) alarmStoreRequest2.item, comp);
            case 4:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest analyticsStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest analyticsStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) serverRequest;
              return analyticsStoreRequest1.item.Equals((object) analyticsStoreRequest2.item, comp);
            case 5:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest experimentStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest experimentStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) serverRequest;
              return experimentStoreRequest1.item.Equals((object) experimentStoreRequest2.item, comp);
            case 6:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest exportStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest exportStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) serverRequest;
              return exportStoreRequest1.item.Equals((object) exportStoreRequest2.item, comp);
            case 7:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest instrumentStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest instrumentStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) serverRequest;
              return instrumentStoreRequest1.item.Equals((object) instrumentStoreRequest2.item, comp);
            case 8:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest presetStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest presetStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) serverRequest;
              return presetStoreRequest1.item.Equals((object) presetStoreRequest2.item, comp);
            case 9:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest resultStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest resultStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) serverRequest;
              return resultStoreRequest1.item.Equals((object) resultStoreRequest2.item, comp);
            case 10:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest settingsRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest settingsRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) serverRequest;
              return settingsRequest1.item.Equals((object) settingsRequest2.item, comp);
            case 11:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest workflowStoreRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest workflowStoreRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) serverRequest;
              return workflowStoreRequest1.item.Equals((object) workflowStoreRequest2.item, comp);
            case 12:
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest testRequest1 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) this;
              global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest testRequest2 = (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) serverRequest;
              global::System.Tuple<string, int, bool> tuple1 = testRequest1.item;
              global::System.Tuple<string, int, bool> tuple2 = testRequest2.item;
              // The tuple's string, int and bool fields are compared through F#'s generic equality
              // using comp.
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::System.Tuple<string, int, bool>>(comp, tuple1, tuple2);
            // An unlisted Tag with matching tags counts as equal, in line with the 0 that
            // CompareTo returns for the same case.
            default:
              return true;
          }
        }
        // Reached when obj is null, is not a ServerRequest, or belongs to a different case.
        return false;
      }

      /// <summary>
      /// Typed equality behind IEquatable&lt;ServerRequest&gt; and the object Equals override. It
      /// checks the tag first and then the payload, like the comparer overload, but compares
      /// payloads with their own Equals and no comparer.
      /// </summary>
      public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest obj)
      {
        // A null argument or a different case is unequal before any downcast is tried, so each
        // cast below sees two requests of the same case.
        if (obj == null || this._tag != obj._tag)
          return false;
        switch (this.Tag)
        {
          case 0:
            // Each case reads both payloads and compares them in one expression; only the two int
            // cases use == here.
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) this).item == ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponse) obj).item;
          case 1:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) this).item == ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.Pong) obj).item;
          case 2:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequest) obj).item);
          case 3:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequest) obj).item);
          case 4:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequest) obj).item);
          case 5:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExperimentStoreRequest) obj).item);
          case 6:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ExportStoreRequest) obj).item);
          case 7:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.InstrumentStoreRequest) obj).item);
          case 8:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PresetStoreRequest) obj).item);
          case 9:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ResultStoreRequest) obj).item);
          case 10:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TemperatureSettingsRequest) obj).item);
          case 11:
            return ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.WorkflowStoreRequest) obj).item);
          case 12:
            // The tuple uses F#'s GenericEqualityERIntrinsic, the generic equality that takes no
            // comparer, over its string, int and bool fields.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::System.Tuple<string, int, bool>>(((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) this).item, ((global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.TestRequest) obj).item);
          default:
            // The same fallback as the comparer overload: an unlisted Tag with matching tags is
            // equal.
            return true;
        }
      }

      /// <summary>
      /// Sealed, so case subclasses cannot change equality. A null or non-ServerRequest obj fails
      /// the pattern and returns false without calling the typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return obj is global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest serverRequest && this.Equals(serverRequest);
      }

      /// <summary>
      /// Case 0 wraps one int and fixes its tag to 0 through the base constructor. Case label 0 in
      /// each switch above downcasts to this type.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.ChallengeResponseDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ChallengeResponse : global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest
      {
        /// <summary>
        /// The backing field is hidden from debugger views, so only Item shows. Because it is
        /// readonly, the payload, and with it the hash, cannot change after construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int item;

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create this case
        /// directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ChallengeResponse(int item)
          : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// CompilationMapping tells F# reflection that this property is field 0 of case 0, the same
        /// number passed to base above.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Item => this.item;
      }

      /// <summary>
      /// Case 1 has the same shape as ChallengeResponse, with tag 1 and an int payload. The
      /// switches above compare that payload with == and a sign-only CompareTo.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.PongDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Pong : global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest
      {
        /// <summary>
        /// A hidden, readonly payload; other code reads it through Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int item;

        /// <summary>
        /// The internal constructor passes tag 1, matching case label 1 in every switch above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Pong(int item)
          : base(1)
        {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 1 for F# reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int Item => this.item;
      }

      /// <summary>
      /// Case 2 holds an AdvancedSettingsStoreRequestMsg. All ordering, hashing and equality for
      /// this case is left to that record's own methods.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AdvancedSettingsStoreRequestDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AdvancedSettingsStoreRequest : global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest
      {
        /// <summary>
        /// A readonly field, hidden from debugger views in favour of Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreRequestMsg item;

        /// <summary>
        /// The internal constructor fixes tag 2 and stores the argument as given, with no check on
        /// it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AdvancedSettingsStoreRequest(global::TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreRequestMsg item)
          : base(2)
        {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 2 for F# reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::TORRETO.FablePoc.WebGateway.Shared.AdvancedSettingsStoreRequestMsg Item => this.item;
      }

      /// <summary>
      /// Case 3 holds an AlarmStoreRequestMsg and fixes tag 3, the label under which the switches
      /// above downcast to this type.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AlarmStoreRequestDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AlarmStoreRequest : global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest
      {
        /// <summary>
        /// A hidden, readonly payload; Item exposes it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.AlarmStoreRequestMsg item;

        /// <summary>
        /// The internal constructor passes tag 3 and stores the message unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AlarmStoreRequest(global::TORRETO.FablePoc.WebGateway.Shared.AlarmStoreRequestMsg item)
          : base(3)
        {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 3 for F# reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::TORRETO.FablePoc.WebGateway.Shared.AlarmStoreRequestMsg Item => this.item;
      }

      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest.AnalyticsStoreRequestDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class AnalyticsStoreRequest : global::TORRETO.FablePoc.WebGateway.Shared.ServerRequest
      {
        /// <summary>
        /// Case 4 keeps its AnalyticsStoreRequestMsg in this hidden, readonly field, which the
        /// switches above read directly.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreRequestMsg item;

        /// <summary>
        /// The internal constructor passes tag 4, the label under which the switches above cast to
        /// AnalyticsStoreRequest.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnalyticsStoreRequest(global::TORRETO.FablePoc.WebGateway.Shared.AnalyticsStoreRequestMsg item)
          : base(4)
        {
          // The message is stored as given; case 4 in each switch reads it back through this
          // field.
          this.item = item;
        }
      }
    }
  }
}
