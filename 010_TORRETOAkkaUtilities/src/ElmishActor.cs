/*
 * Provides structural ordering, hashing and equality for the generic tagged union Action, one case
 * class per Tag value. Each method switches on the Tag of the left operand, casts the operand or
 * operands to that case's class and compares, hashes or tests its payload fields. The two
 * comparison methods and the equality method expect the caller to have already checked that both
 * operands carry the same Tag, because the right operand is cast to the left operand's case class.
 * Any Tag without its own branch has no payload handling: it compares as 0, tests equal and hashes
 * to its Tag number.
 */
using System;
using System.Collections;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.AkkaUtilities;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ElmishActor
{
    /// <summary>
    /// Orders two Action values of the same case by their payloads, using the F# generic comparer
    /// for every field. It returns a negative number, zero or a positive number in the usual
    /// IComparer sense.
    /// </summary>
    internal static int CompareActions<internalMsg, externalMsg, createActor>(Action<internalMsg, externalMsg, createActor> @this, Action<internalMsg, externalMsg, createActor> obj, Unit unitVar)
    {
        // Only the left operand's Tag is read, so a mismatch in the right operand's case is not
        // detected here; it shows up as a failing cast inside the branch.
        switch (@this.Tag)
        {
            case 1:
            {
                Action<internalMsg, externalMsg, createActor>.Batch batch = (Action<internalMsg, externalMsg, createActor>.Batch)@this;
                // This cast throws InvalidCastException if obj is a different case, which is why
                // the tags must already match.
                Action<internalMsg, externalMsg, createActor>.Batch batch2 = (Action<internalMsg, externalMsg, createActor>.Batch)obj;
                FSharpList<Action<internalMsg, externalMsg, createActor>> items = batch.item;
                FSharpList<Action<internalMsg, externalMsg, createActor>> otherItems = batch2.item;
                // The lists are compared element by element through the generic comparer, so an
                // Action nested in a Batch is ordered by the same rules, recursively.
                return items.CompareTo(otherItems, LanguagePrimitives.GenericComparer);
            }
            case 3:
            {
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage = (Action<internalMsg, externalMsg, createActor>.SendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage2 = (Action<internalMsg, externalMsg, createActor>.SendMessage)obj;
                // SendMessage payloads are compared as ISendMessage values, so their order depends
                // on how the runtime objects behind that interface take part in generic
                // comparison.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ISendMessage>(LanguagePrimitives.GenericComparer, sendMessage.item, sendMessage2.item);
            }
            case 4:
            {
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)obj;
                // The internal message type is generic, so its ordering is whatever the generic
                // comparer gives for the concrete internalMsg type.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(LanguagePrimitives.GenericComparer, sendInternalMessageToSelf.item, sendInternalMessageToSelf2.item);
            }
            case 5:
            {
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<externalMsg>(LanguagePrimitives.GenericComparer, sendExternalMessageToSelf.item, sendExternalMessageToSelf2.item);
            }
            case 6:
            {
                Action<internalMsg, externalMsg, createActor>.Monitor monitor = (Action<internalMsg, externalMsg, createActor>.Monitor)@this;
                Action<internalMsg, externalMsg, createActor>.Monitor monitor2 = (Action<internalMsg, externalMsg, createActor>.Monitor)obj;
                // Monitor and Demonitor both carry an IActorRef and are ordered the same way. They
                // are never compared with each other here because their tags differ.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(LanguagePrimitives.GenericComparer, monitor.item, monitor2.item);
            }
            case 7:
            {
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor = (Action<internalMsg, externalMsg, createActor>.Demonitor)@this;
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor2 = (Action<internalMsg, externalMsg, createActor>.Demonitor)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(LanguagePrimitives.GenericComparer, demonitor.item, demonitor2.item);
            }
            case 11:
            {
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer = (Action<internalMsg, externalMsg, createActor>.StartTimer)@this;
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer2 = (Action<internalMsg, externalMsg, createActor>.StartTimer)obj;
                // StartTimer is ordered lexicographically: the TimeSpan first, then the message,
                // then the optional TimerId. For example, a 2-second timer sorts before a 5-second
                // one whatever the messages are.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(LanguagePrimitives.GenericComparer, startTimer.item1, startTimer2.item1);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Reached only when the two TimeSpans compare equal.
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(LanguagePrimitives.GenericComparer, startTimer.item2, startTimer2.item2);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Reached only when both the TimeSpan and the message are equal, so the optional
                // timer id breaks the final tie.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimerId>>(LanguagePrimitives.GenericComparer, startTimer.item3, startTimer2.item3);
            }
            case 12:
            {
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer = (Action<internalMsg, externalMsg, createActor>.CancelTimer)@this;
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer2 = (Action<internalMsg, externalMsg, createActor>.CancelTimer)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimerId>(LanguagePrimitives.GenericComparer, cancelTimer.item, cancelTimer2.item);
            }
            case 13:
            {
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase = (Action<internalMsg, externalMsg, createActor>.CreateActor)@this;
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase2 = (Action<internalMsg, externalMsg, createActor>.CreateActor)obj;
                // The createActor payload is generic, so its ordering comes from the generic
                // comparer for whatever type createActor is bound to.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<createActor>(LanguagePrimitives.GenericComparer, createActorCase.item, createActorCase2.item);
            }
            case 14:
            {
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage2 = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ISendMessage>(LanguagePrimitives.GenericComparer, onStopSendMessage.item, onStopSendMessage2.item);
            }
            // Cases without a branch carry nothing to compare, so two values sharing such a Tag
            // are reported as equal.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Does the same as CompareActions, but every field comparison goes through the caller-supplied
    /// comp. This lets structural comparison of an enclosing value pass its own comparer down into
    /// the Action.
    /// </summary>
    internal static int CompareActionsWith<internalMsg, externalMsg, createActor>(IComparer comp, Action<internalMsg, externalMsg, createActor> @this, Action<internalMsg, externalMsg, createActor> objTemp, Unit unitVar)
    {
        // The same precondition holds: objTemp must be the same case as @this, or the cast in the
        // branch throws.
        switch (@this.Tag)
        {
            case 1:
            {
                Action<internalMsg, externalMsg, createActor>.Batch batch = (Action<internalMsg, externalMsg, createActor>.Batch)@this;
                Action<internalMsg, externalMsg, createActor>.Batch batch2 = (Action<internalMsg, externalMsg, createActor>.Batch)objTemp;
                // comp is handed to the list comparison, so nested Actions inside the Batch are
                // also compared with it and not with the default comparer.
                return batch.item.CompareTo(batch2.item, comp);
            }
            case 3:
            {
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage = (Action<internalMsg, externalMsg, createActor>.SendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage2 = (Action<internalMsg, externalMsg, createActor>.SendMessage)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ISendMessage>(comp, sendMessage.item, sendMessage2.item);
            }
            case 4:
            {
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(comp, sendInternalMessageToSelf.item, sendInternalMessageToSelf2.item);
            }
            case 5:
            {
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<externalMsg>(comp, sendExternalMessageToSelf.item, sendExternalMessageToSelf2.item);
            }
            case 6:
            {
                Action<internalMsg, externalMsg, createActor>.Monitor monitor = (Action<internalMsg, externalMsg, createActor>.Monitor)@this;
                Action<internalMsg, externalMsg, createActor>.Monitor monitor2 = (Action<internalMsg, externalMsg, createActor>.Monitor)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(comp, monitor.item, monitor2.item);
            }
            case 7:
            {
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor = (Action<internalMsg, externalMsg, createActor>.Demonitor)@this;
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor2 = (Action<internalMsg, externalMsg, createActor>.Demonitor)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(comp, demonitor.item, demonitor2.item);
            }
            case 11:
            {
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer = (Action<internalMsg, externalMsg, createActor>.StartTimer)@this;
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer2 = (Action<internalMsg, externalMsg, createActor>.StartTimer)objTemp;
                // The field order matches CompareActions: TimeSpan, then message, then optional
                // TimerId. Both methods must keep the same order or the two orderings would
                // disagree.
                int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(comp, startTimer.item1, startTimer2.item1);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // Evaluated only when the TimeSpans tie under comp.
                num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(comp, startTimer.item2, startTimer2.item2);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                // The optional TimerId decides only after both earlier fields have tied.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TimerId>>(comp, startTimer.item3, startTimer2.item3);
            }
            case 12:
            {
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer = (Action<internalMsg, externalMsg, createActor>.CancelTimer)@this;
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer2 = (Action<internalMsg, externalMsg, createActor>.CancelTimer)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimerId>(comp, cancelTimer.item, cancelTimer2.item);
            }
            case 13:
            {
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase = (Action<internalMsg, externalMsg, createActor>.CreateActor)@this;
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase2 = (Action<internalMsg, externalMsg, createActor>.CreateActor)objTemp;
                // The generic createActor payload is compared through comp, like every other field
                // in this method.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<createActor>(comp, createActorCase.item, createActorCase2.item);
            }
            case 14:
            {
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage2 = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)objTemp;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ISendMessage>(comp, onStopSendMessage.item, onStopSendMessage2.item);
            }
            // Payload-less cases tie here just as they do in CompareActions.
            default:
                return 0;
        }
    }

    /// <summary>
    /// Builds a hash from the Tag and the payload fields, using comp for each field hash. Each step
    /// computes -1640531527 + (fieldHash + (sum &lt;&lt; 6) + (sum &gt;&gt; 2)), starting from sum
    /// = Tag, so two cases with equal payloads still hash differently.
    /// </summary>
    internal static int HashAction<internalMsg, externalMsg, createActor>(IEqualityComparer comp, Action<internalMsg, externalMsg, createActor> @this, Unit unitVar)
    {
        // The initial zero is always overwritten with the Tag before use, in every branch.
        int sum = 0;
        switch (@this.Tag)
        {
            case 1:
            {
                Action<internalMsg, externalMsg, createActor>.Batch batch = (Action<internalMsg, externalMsg, createActor>.Batch)@this;
                sum = 1;
                // Worked example: sum starts at 1, (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the
                // result is -1640531527 + (listHash + 64). The additions can pass the int range
                // and, in C#'s default unchecked context, wrap around.
                sum = -1640531527 + (batch.item.GetHashCode(comp) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 3:
            {
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage = (Action<internalMsg, externalMsg, createActor>.SendMessage)@this;
                sum = 3;
                // For tag 3 the added shift term is (3 << 6) + (3 >> 2) = 192 + 0 = 192.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISendMessage>(comp, sendMessage.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 4:
            {
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)@this;
                sum = 4;
                // For tag 4 the shift term is 256 + 1 = 257; for tag 5 below it is 320 + 1 = 321.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<internalMsg>(comp, sendInternalMessageToSelf.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 5:
            {
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)@this;
                sum = 5;
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<externalMsg>(comp, sendExternalMessageToSelf.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 6:
            {
                Action<internalMsg, externalMsg, createActor>.Monitor monitor = (Action<internalMsg, externalMsg, createActor>.Monitor)@this;
                sum = 6;
                // Monitor (tag 6, shift term 384 + 1 = 385) and Demonitor (tag 7, 448 + 1 = 449)
                // hash the same IActorRef, but the different seeds keep their results apart.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef>(comp, monitor.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 7:
            {
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor = (Action<internalMsg, externalMsg, createActor>.Demonitor)@this;
                sum = 7;
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef>(comp, demonitor.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 11:
            {
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer = (Action<internalMsg, externalMsg, createActor>.StartTimer)@this;
                sum = 11;
                // The StartTimer fields are folded in the reverse of the comparison order: TimerId
                // option first, then the message, then the TimeSpan. The first step adds (11 << 6)
                // + (11 >> 2) = 704 + 2 = 706. Each later step shifts the running sum, which may
                // be negative by then; >> on a negative int shifts in sign bits.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<TimerId>>(comp, startTimer.item3) + ((sum << 6) + (sum >> 2)));
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<internalMsg>(comp, startTimer.item2) + ((sum << 6) + (sum >> 2)));
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, startTimer.item1) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 12:
            {
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer = (Action<internalMsg, externalMsg, createActor>.CancelTimer)@this;
                sum = 12;
                // For tag 12 the shift term is 768 + 3 = 771. Tag 13 below uses 832 + 3 = 835, and
                // tag 14 uses 896 + 3 = 899.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimerId>(comp, cancelTimer.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 13:
            {
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase = (Action<internalMsg, externalMsg, createActor>.CreateActor)@this;
                sum = 13;
                // The generic createActor payload is hashed through comp. Any value that
                // ActionsEqual treats as equal must produce the same hash here.
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<createActor>(comp, createActorCase.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            case 14:
            {
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)@this;
                sum = 14;
                sum = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ISendMessage>(comp, onStopSendMessage.item) + ((sum << 6) + (sum >> 2)));
                return sum;
            }
            // With no payload to mix in, the Tag itself is the hash. Distinct payload-less cases
            // therefore differ, and equal ones, which ActionsEqual reports as equal, agree.
            default:
                return @this.Tag;
        }
    }

    /// <summary>
    /// Tests two Action values of the same case for structural equality, field by field through
    /// comp. The fields checked in each branch are exactly those hashed in HashAction, which keeps
    /// equal values hashing alike. A case added to one method needs the same fields in the other.
    /// </summary>
    internal static bool ActionsEqual<internalMsg, externalMsg, createActor>(Action<internalMsg, externalMsg, createActor> @this, Action<internalMsg, externalMsg, createActor> that, IEqualityComparer comp, Unit unitVar)
    {
        // As with comparison, only @this.Tag is switched on. The cast of that must succeed, so
        // callers check the tags first.
        switch (@this.Tag)
        {
            case 1:
            {
                Action<internalMsg, externalMsg, createActor>.Batch batch = (Action<internalMsg, externalMsg, createActor>.Batch)@this;
                Action<internalMsg, externalMsg, createActor>.Batch batch2 = (Action<internalMsg, externalMsg, createActor>.Batch)that;
                // The list equality is given comp, so nested Actions are tested with the same
                // comparer, element by element.
                return batch.item.Equals(batch2.item, comp);
            }
            case 3:
            {
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage = (Action<internalMsg, externalMsg, createActor>.SendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.SendMessage sendMessage2 = (Action<internalMsg, externalMsg, createActor>.SendMessage)that;
                // SendMessage equality depends on how the objects behind ISendMessage take part in
                // generic equality under comp.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ISendMessage>(comp, sendMessage.item, sendMessage2.item);
            }
            case 4:
            {
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf sendInternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf)that;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<internalMsg>(comp, sendInternalMessageToSelf.item, sendInternalMessageToSelf2.item);
            }
            case 5:
            {
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)@this;
                Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf sendExternalMessageToSelf2 = (Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf)that;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<externalMsg>(comp, sendExternalMessageToSelf.item, sendExternalMessageToSelf2.item);
            }
            case 6:
            {
                Action<internalMsg, externalMsg, createActor>.Monitor monitor = (Action<internalMsg, externalMsg, createActor>.Monitor)@this;
                Action<internalMsg, externalMsg, createActor>.Monitor monitor2 = (Action<internalMsg, externalMsg, createActor>.Monitor)that;
                // Monitor and Demonitor are each compared by their IActorRef only.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef>(comp, monitor.item, monitor2.item);
            }
            case 7:
            {
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor = (Action<internalMsg, externalMsg, createActor>.Demonitor)@this;
                Action<internalMsg, externalMsg, createActor>.Demonitor demonitor2 = (Action<internalMsg, externalMsg, createActor>.Demonitor)that;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef>(comp, demonitor.item, demonitor2.item);
            }
            case 11:
            {
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer = (Action<internalMsg, externalMsg, createActor>.StartTimer)@this;
                Action<internalMsg, externalMsg, createActor>.StartTimer startTimer2 = (Action<internalMsg, externalMsg, createActor>.StartTimer)that;
                // The checks short-circuit in the same field order as the comparison: a differing
                // TimeSpan returns false without looking at the message or the timer id.
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, startTimer.item1, startTimer2.item1))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<internalMsg>(comp, startTimer.item2, startTimer2.item2))
                    {
                        // Reached only when the TimeSpan and the message match, so the optional
                        // TimerId decides the result.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TimerId>>(comp, startTimer.item3, startTimer2.item3);
                    }
                    return false;
                }
                return false;
            }
            case 12:
            {
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer = (Action<internalMsg, externalMsg, createActor>.CancelTimer)@this;
                Action<internalMsg, externalMsg, createActor>.CancelTimer cancelTimer2 = (Action<internalMsg, externalMsg, createActor>.CancelTimer)that;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimerId>(comp, cancelTimer.item, cancelTimer2.item);
            }
            case 13:
            {
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase = (Action<internalMsg, externalMsg, createActor>.CreateActor)@this;
                Action<internalMsg, externalMsg, createActor>.CreateActor createActorCase2 = (Action<internalMsg, externalMsg, createActor>.CreateActor)that;
                // The generic createActor payloads are tested with comp, matching how HashAction
                // hashes them.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<createActor>(comp, createActorCase.item, createActorCase2.item);
            }
            case 14:
            {
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)@this;
                Action<internalMsg, externalMsg, createActor>.OnStopSendMessage onStopSendMessage2 = (Action<internalMsg, externalMsg, createActor>.OnStopSendMessage)that;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ISendMessage>(comp, onStopSendMessage.item, onStopSendMessage2.item);
            }
            // Payload-less cases are equal whenever their tags match, which the caller has already
            // ensured.
            default:
                return true;
        }
    }
}
