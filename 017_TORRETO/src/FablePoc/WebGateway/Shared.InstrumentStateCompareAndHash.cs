/*
 * Gives InstrumentState a structural ordering, hash and equality over its fields, from buk through
 * bwb. Each method takes a caller's IComparer or IEqualityComparer and passes it on to nested
 * fields and to the F# generic comparison, hash and equality helpers. CompareTo walks the fields
 * in declaration order and returns at the first one that differs, so buk is the most significant
 * key and bwb the least. Equals tests the same fields in the same order and returns false at the
 * first mismatch. GetHashCode mixes the same fields, in reverse order, into one running int. A
 * field added or removed has to be handled in all three methods, or equal instances could stop
 * hashing alike.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
   public static partial class Shared
   {
      public sealed partial class InstrumentState : global::System.IEquatable<InstrumentState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<InstrumentState>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
         /// <summary>
         /// Lexicographic comparison. Each field yields a negative, zero or positive int, and the
         /// first nonzero one is returned at once. Bool, int and string fields are compared
         /// directly and ignore comp. Nested fields and bvw and bvx use comp, so a caller-supplied
         /// comparer changes only those keys. The string steps can pass back magnitudes other than
         /// 1, so callers should test only the sign of the result.
         /// </summary>
         public int CompareTo(object obj, global::System.Collections.IComparer comp)
         {
            // The cast runs before any null test. A non-null obj of another type therefore throws
            // InvalidCastException here, while a null obj casts to null and is handled by the
            // branches below.
            InstrumentState obj2 = (InstrumentState)obj;
            // An ordinary instance call has a non-null receiver, so this branch is the one
            // normally taken. The returns of -1 and 0 at the end apply only if the method is
            // entered with a null this.
            if (this != null)
            {
               // A null obj skips every field comparison and falls to the return of 1, so any
               // instance sorts after null.
               if ((InstrumentState)obj != null)
               {
                  // Each bool becomes 0 or 1, and the difference is clamped to -1, 0 or +1. For
                  // example, buk true against obj2.buk false gives 1 - 0 = 1, which maps to +1, so
                  // true sorts after false. Equal bools give 0 and the walk moves on to the next
                  // field.
                  int num = ((buk ? 1 : 0) - (obj2.buk ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  // Returning on either sign and falling through only on 0 is what lets buk
                  // outrank every later field. The same pair of sign checks follows each field
                  // below, so reordering these blocks changes the sort order.
                  if (num < 0)
                  {
                     return num;
                  }

                  if (num > 0)
                  {
                     return num;
                  }

                  // bul is consulted only when buk ties, and bum only when both buk and bul tie.
                  int num2 = ((bul ? 1 : 0) - (obj2.bul ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num2 < 0)
                  {
                     return num2;
                  }

                  if (num2 > 0)
                  {
                     return num2;
                  }

                  int num3 = ((bum ? 1 : 0) - (obj2.bum ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num3 < 0)
                  {
                     return num3;
                  }

                  if (num3 > 0)
                  {
                     return num3;
                  }

                  // bun is tested with <, > and == first. The F# generic comparison with comp is
                  // reached only when none of the three holds, as happens when either operand is a
                  // floating-point NaN. buo, bup, buq, but, buz and bva use the same three-way
                  // pattern.
                  int num4 = (bun < obj2.bun) ? (0 - 1) : ((bun > obj2.bun) ? (0 + 1) : ((bun == obj2.bun) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bun, obj2.bun)));
                  if (num4 < 0)
                  {
                     return num4;
                  }

                  if (num4 > 0)
                  {
                     return num4;
                  }

                  int num5 = (buo < obj2.buo) ? (0 - 1) : ((buo > obj2.buo) ? (0 + 1) : ((buo == obj2.buo) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, buo, obj2.buo)));
                  if (num5 < 0)
                  {
                     return num5;
                  }

                  if (num5 > 0)
                  {
                     return num5;
                  }

                  int num6 = (bup < obj2.bup) ? (0 - 1) : ((bup > obj2.bup) ? (0 + 1) : ((bup == obj2.bup) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bup, obj2.bup)));
                  if (num6 < 0)
                  {
                     return num6;
                  }

                  if (num6 > 0)
                  {
                     return num6;
                  }

                  int num7 = (buq < obj2.buq) ? (0 - 1) : ((buq > obj2.buq) ? (0 + 1) : ((buq == obj2.buq) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, buq, obj2.buq)));
                  if (num7 < 0)
                  {
                     return num7;
                  }

                  if (num7 > 0)
                  {
                     return num7;
                  }

                  // bur compares through its own CompareTo(object, IComparer) with the same comp.
                  // So do bvd, bvo, bvq, bvs, bvv, bvy, bvz and bwa. Each call is made on the
                  // field itself, so if one of these fields holds null, the call throws instead of
                  // ordering that value first.
                  int num8 = bur.CompareTo(obj2.bur, comp);
                  if (num8 < 0)
                  {
                     return num8;
                  }

                  if (num8 > 0)
                  {
                     return num8;
                  }

                  // bus is a bool key in the same 0/1 form as buk; true sorts after false once
                  // every earlier field ties.
                  int num9 = ((bus ? 1 : 0) - (obj2.bus ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num9 < 0)
                  {
                     return num9;
                  }

                  if (num9 > 0)
                  {
                     return num9;
                  }

                  int num10 = (but < obj2.but) ? (0 - 1) : ((but > obj2.but) ? (0 + 1) : ((but == obj2.but) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, but, obj2.but)));
                  if (num10 < 0)
                  {
                     return num10;
                  }

                  if (num10 > 0)
                  {
                     return num10;
                  }

                  // buu uses only > and <, with no generic fallback, and equal values give 0.
                  // GetHashCode adds it straight into the hash as an integral value. buv, buw,
                  // bux, bvh and bvt have the same form. For example, buu 3 against 7 fails the >
                  // test, passes the < test and returns -1.
                  int num11 = (buu > obj2.buu) ? (0 + 1) : ((buu < obj2.buu) ? (0 - 1) : 0);
                  if (num11 < 0)
                  {
                     return num11;
                  }

                  if (num11 > 0)
                  {
                     return num11;
                  }

                  int num12 = (buv > obj2.buv) ? (0 + 1) : ((buv < obj2.buv) ? (0 - 1) : 0);
                  if (num12 < 0)
                  {
                     return num12;
                  }

                  if (num12 > 0)
                  {
                     return num12;
                  }

                  int num13 = (buw > obj2.buw) ? (0 + 1) : ((buw < obj2.buw) ? (0 - 1) : 0);
                  if (num13 < 0)
                  {
                     return num13;
                  }

                  if (num13 > 0)
                  {
                     return num13;
                  }

                  int num14 = (bux > obj2.bux) ? (0 + 1) : ((bux < obj2.bux) ? (0 - 1) : 0);
                  if (num14 < 0)
                  {
                     return num14;
                  }

                  if (num14 > 0)
                  {
                     return num14;
                  }

                  // buy, like the other bool keys, can decide the order only when every field from
                  // buk through bux has tied.
                  int num15 = ((buy ? 1 : 0) - (obj2.buy ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num15 < 0)
                  {
                     return num15;
                  }

                  if (num15 > 0)
                  {
                     return num15;
                  }

                  // buz and bva take the three-way path shown for bun, so only values that are
                  // unordered under <, > and == reach the comp-aware helper.
                  int num16 = (buz < obj2.buz) ? (0 - 1) : ((buz > obj2.buz) ? (0 + 1) : ((buz == obj2.buz) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, buz, obj2.buz)));
                  if (num16 < 0)
                  {
                     return num16;
                  }

                  if (num16 > 0)
                  {
                     return num16;
                  }

                  int num17 = (bva < obj2.bva) ? (0 - 1) : ((bva > obj2.bva) ? (0 + 1) : ((bva == obj2.bva) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bva, obj2.bva)));
                  if (num17 < 0)
                  {
                     return num17;
                  }

                  if (num17 > 0)
                  {
                     return num17;
                  }

                  // bvb and bvc are consecutive bool keys that follow the same 0/1 clamping as
                  // buk.
                  int num18 = ((bvb ? 1 : 0) - (obj2.bvb ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num18 < 0)
                  {
                     return num18;
                  }

                  if (num18 > 0)
                  {
                     return num18;
                  }

                  int num19 = ((bvc ? 1 : 0) - (obj2.bvc ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num19 < 0)
                  {
                     return num19;
                  }

                  if (num19 > 0)
                  {
                     return num19;
                  }

                  // bvd is a nested key compared with comp. Its own CompareTo decides what counts
                  // as smaller within it.
                  int num20 = bvd.CompareTo(obj2.bvd, comp);
                  if (num20 < 0)
                  {
                     return num20;
                  }

                  if (num20 > 0)
                  {
                     return num20;
                  }

                  // bve is compared by ordinal character codes, with no culture rules and no case
                  // folding. CompareOrdinal orders null before any non-null string and treats two
                  // nulls as equal. Its result may be a magnitude other than 1, and it is returned
                  // to the caller unchanged.
                  int num21 = string.CompareOrdinal(bve, obj2.bve);
                  if (num21 < 0)
                  {
                     return num21;
                  }

                  if (num21 > 0)
                  {
                     return num21;
                  }

                  // bvf follows the same ordinal rules as bve and is reached only when bve ties.
                  int num22 = string.CompareOrdinal(bvf, obj2.bvf);
                  if (num22 < 0)
                  {
                     return num22;
                  }

                  if (num22 > 0)
                  {
                     return num22;
                  }

                  // bvg is a bool key; the int key bvh right after it is compared with plain > and
                  // <.
                  int num23 = ((bvg ? 1 : 0) - (obj2.bvg ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num23 < 0)
                  {
                     return num23;
                  }

                  if (num23 > 0)
                  {
                     return num23;
                  }

                  int num24 = (bvh > obj2.bvh) ? (0 + 1) : ((bvh < obj2.bvh) ? (0 - 1) : 0);
                  if (num24 < 0)
                  {
                     return num24;
                  }

                  if (num24 > 0)
                  {
                     return num24;
                  }

                  // bvi through bvn are six consecutive bool keys. With every earlier field tied,
                  // the first of them where the two instances differ decides the order, and the
                  // instance holding true comes after.
                  int num25 = ((bvi ? 1 : 0) - (obj2.bvi ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num25 < 0)
                  {
                     return num25;
                  }

                  if (num25 > 0)
                  {
                     return num25;
                  }

                  int num26 = ((bvj ? 1 : 0) - (obj2.bvj ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num26 < 0)
                  {
                     return num26;
                  }

                  if (num26 > 0)
                  {
                     return num26;
                  }

                  int num27 = ((bvk ? 1 : 0) - (obj2.bvk ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num27 < 0)
                  {
                     return num27;
                  }

                  if (num27 > 0)
                  {
                     return num27;
                  }

                  int num28 = ((bvl ? 1 : 0) - (obj2.bvl ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num28 < 0)
                  {
                     return num28;
                  }

                  if (num28 > 0)
                  {
                     return num28;
                  }

                  int num29 = ((bvm ? 1 : 0) - (obj2.bvm ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num29 < 0)
                  {
                     return num29;
                  }

                  if (num29 > 0)
                  {
                     return num29;
                  }

                  int num30 = ((bvn ? 1 : 0) - (obj2.bvn ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num30 < 0)
                  {
                     return num30;
                  }

                  if (num30 > 0)
                  {
                     return num30;
                  }

                  // bvo, bvq and bvs are nested keys compared with comp, separated by the bool
                  // keys bvp and bvr.
                  int num31 = bvo.CompareTo(obj2.bvo, comp);
                  if (num31 < 0)
                  {
                     return num31;
                  }

                  if (num31 > 0)
                  {
                     return num31;
                  }

                  int num32 = ((bvp ? 1 : 0) - (obj2.bvp ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num32 < 0)
                  {
                     return num32;
                  }

                  if (num32 > 0)
                  {
                     return num32;
                  }

                  int num33 = bvq.CompareTo(obj2.bvq, comp);
                  if (num33 < 0)
                  {
                     return num33;
                  }

                  if (num33 > 0)
                  {
                     return num33;
                  }

                  int num34 = ((bvr ? 1 : 0) - (obj2.bvr ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
                  if (num34 < 0)
                  {
                     return num34;
                  }

                  if (num34 > 0)
                  {
                     return num34;
                  }

                  int num35 = bvs.CompareTo(obj2.bvs, comp);
                  if (num35 < 0)
                  {
                     return num35;
                  }

                  if (num35 > 0)
                  {
                     return num35;
                  }

                  // bvt is compared as a plain integral value. For example, 10 against 2 takes the
                  // > branch and returns +1.
                  int num36 = (bvt > obj2.bvt) ? (0 + 1) : ((bvt < obj2.bvt) ? (0 - 1) : 0);
                  if (num36 < 0)
                  {
                     return num36;
                  }

                  if (num36 > 0)
                  {
                     return num36;
                  }

                  // bvu is the third string key. It follows the same ordinal, null-first rules as
                  // bve and bvf.
                  int num37 = string.CompareOrdinal(bvu, obj2.bvu);
                  if (num37 < 0)
                  {
                     return num37;
                  }

                  if (num37 > 0)
                  {
                     return num37;
                  }

                  int num38 = bvv.CompareTo(obj2.bvv, comp);
                  if (num38 < 0)
                  {
                     return num38;
                  }

                  if (num38 > 0)
                  {
                     return num38;
                  }

                  // bvw and bvx go straight to F#'s generic comparison with comp, with no inline
                  // fast path. Their order therefore comes from whatever comparison F# applies to
                  // their runtime types. Equals and GetHashCode use the matching generic equality
                  // and hash helpers for these two fields.
                  int num39 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bvw, obj2.bvw);
                  if (num39 < 0)
                  {
                     return num39;
                  }

                  if (num39 > 0)
                  {
                     return num39;
                  }

                  int num40 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bvx, obj2.bvx);
                  if (num40 < 0)
                  {
                     return num40;
                  }

                  if (num40 > 0)
                  {
                     return num40;
                  }

                  // bvy, bvz and bwa are the last nested keys. Each one calls its own CompareTo
                  // with the same comp.
                  int num41 = bvy.CompareTo(obj2.bvy, comp);
                  if (num41 < 0)
                  {
                     return num41;
                  }

                  if (num41 > 0)
                  {
                     return num41;
                  }

                  int num42 = bvz.CompareTo(obj2.bvz, comp);
                  if (num42 < 0)
                  {
                     return num42;
                  }

                  if (num42 > 0)
                  {
                     return num42;
                  }

                  int num43 = bwa.CompareTo(obj2.bwa, comp);
                  if (num43 < 0)
                  {
                     return num43;
                  }

                  if (num43 > 0)
                  {
                     return num43;
                  }

                  // bwb is the final key, so its clamped bool result is returned as is. That
                  // result is 0 only when the two instances agree on every field.
                  return ((bwb ? 1 : 0) - (obj2.bwb ? 1 : 0)) switch { < 0 and (var _) => 0 - 1, > 0 and (var _) => 0 + 1, _ => 0 };
               }

               // Reached only when obj is null, so a non-null instance ranks above null.
               return 1;
            }

            // From here on, this is null. Null against a non-null obj gives -1, and null against
            // null gives 0, mirroring the return of 1 above.
            if ((InstrumentState)obj != null)
            {
               return -1;
            }

            return 0;
         }

         /// <summary>
         /// Folds every field into one int with the step num = C + (h + (num &lt;&lt; 6) + (num
         /// &gt;&gt; 2)), where C is the constant -1640531527 and h is the current field's hash.
         /// Fields are taken from bwb back to buk. That is the reverse of the CompareTo and Equals
         /// order but the same set of fields, so instances that Equals accepts produce the same
         /// hash.
         /// </summary>
         public int GetHashCode(global::System.Collections.IEqualityComparer comp)
         {
            if (this != null)
            {
               // Starting from 0, the step for bwb gives -1640531527 + (1 + 0 + 0) = -1640531526
               // when bwb is true, and -1640531527 when it is false. Each later step shifts the
               // running value before adding, so where a field sits changes its effect, and
               // swapping two fields' values usually changes the hash.
               int num = 0;
               // Under C#'s default unchecked arithmetic, the sums and num << 6 wrap on overflow
               // rather than throwing. num >> 2 is an arithmetic shift, so a negative running
               // value keeps its sign bits.
               num = -1640531527 + ((bwb ? 1 : 0) + ((num << 6) + (num >> 2)));
               // Nested fields hash with the same comp through their own
               // GetHashCode(IEqualityComparer). This pairs with the Equals(object,
               // IEqualityComparer) calls made on them in Equals.
               num = -1640531527 + (bwa.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvz.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvy.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               // bvx and bvw hash through F#'s generic hash with comp, which pairs with the
               // generic equality test used for them in Equals.
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bvx) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bvw) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvv.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               // String fields hash through string.GetHashCode rather than comp, and null maps to
               // 0. Equal strings therefore hash alike, matching the ordinal string.Equals test.
               // On .NET Core and later, string hashes are randomized per process, so this result
               // is stable only within one process.
               int num2 = -1640531527;
               string text = bvu;
               int num3;
               if (text == null)
               {
                  num3 = 0;
               }
               else
               {
                  num3 = text.GetHashCode();
               }

               num = num2 + (num3 + ((num << 6) + (num >> 2)));
               // bvt's own value is its contribution; bvt = 5 adds 5 on top of the shifted running
               // value.
               num = -1640531527 + (bvt + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvs.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               // Bool fields contribute 1 for true and 0 for false.
               num = -1640531527 + ((bvr ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvq.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvp ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvn ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvm ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvl ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvk ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvj ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvi ? 1 : 0) + ((num << 6) + (num >> 2)));
               // bvh, like bvt and buu through bux, is added as its own integral value with no
               // further hashing.
               num = -1640531527 + (bvh + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvg ? 1 : 0) + ((num << 6) + (num >> 2)));
               // bvf and then bve repeat the null-to-0 string handling used for bvu.
               int num4 = -1640531527;
               text = bvf;
               int num5;
               if (text == null)
               {
                  num5 = 0;
               }
               else
               {
                  num5 = text.GetHashCode();
               }

               num = num4 + (num5 + ((num << 6) + (num >> 2)));
               int num6 = -1640531527;
               text = bve;
               int num7;
               if (text == null)
               {
                  num7 = 0;
               }
               else
               {
                  num7 = text.GetHashCode();
               }

               num = num6 + (num7 + ((num << 6) + (num >> 2)));
               num = -1640531527 + (bvd.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvc ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bvb ? 1 : 0) + ((num << 6) + (num >> 2)));
               // bva and buz use the generic hash with comp, as do but, buq, bup, buo and bun
               // further down. These are the fields whose CompareTo step can fall back to the
               // generic comparison.
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bva) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, buz) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((buy ? 1 : 0) + ((num << 6) + (num >> 2)));
               // bux, buw, buv and buu are added directly as integral values, in that order.
               num = -1640531527 + (bux + ((num << 6) + (num >> 2)));
               num = -1640531527 + (buw + ((num << 6) + (num >> 2)));
               num = -1640531527 + (buv + ((num << 6) + (num >> 2)));
               num = -1640531527 + (buu + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, but) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bus ? 1 : 0) + ((num << 6) + (num >> 2)));
               // bur is the last nested field folded in before the trailing run of generic and
               // bool fields.
               num = -1640531527 + (bur.GetHashCode(comp) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, buq) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bup) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, buo) + ((num << 6) + (num >> 2)));
               num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bun) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bum ? 1 : 0) + ((num << 6) + (num >> 2)));
               num = -1640531527 + ((bul ? 1 : 0) + ((num << 6) + (num >> 2)));
               // buk is mixed last, and the result is returned without a further step. Flipping
               // buk alone, with every other field the same, therefore changes the hash by exactly
               // 1.
               return -1640531527 + ((buk ? 1 : 0) + ((num << 6) + (num >> 2)));
            }

            // Reached only with a null receiver, giving 0, the same value a null field would
            // contribute.
            return 0;
         }

         /// <summary>
         /// Delegates to the comparer-taking overload with F#'s GenericEqualityComparer. Lookups in
         /// hash-based collections that call GetHashCode() therefore use the same field fold as F#
         /// structural hashing.
         /// </summary>
         public sealed override int GetHashCode()
         {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
         }

         /// <summary>
         /// Returns true only when obj is an InstrumentState and every field matches. Bools,
         /// integral values and the numeric fields from bun through bva are tested with ==. The
         /// strings use string.Equals. Nested fields use their own Equals(object, comp), and bvw
         /// and bvx use F#'s generic equality with comp. The field order matches CompareTo, and the
         /// first mismatch ends the test.
         /// </summary>
         public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
         {
            if (this != null)
            {
               // The type pattern fails both for null and for any other type. Both cases fall
               // through to return false below instead of throwing, unlike the cast in CompareTo.
               if (obj is InstrumentState instrumentState)
               {
                  if (buk == instrumentState.buk)
                  {
                     if (bul == instrumentState.bul)
                     {
                        if (bum == instrumentState.bum)
                        {
                           // bun through buq are compared here with ==, not the generic helper. If
                           // a value is a floating-point NaN, == reports it unequal to everything,
                           // itself included.
                           if (bun == instrumentState.bun)
                           {
                              if (buo == instrumentState.buo)
                              {
                                 if (bup == instrumentState.bup)
                                 {
                                    if (buq == instrumentState.buq)
                                    {
                                       // Nested fields receive the same comp, so a caller's
                                       // comparer reaches bur, bvd, bvo, bvq, bvs, bvv, bvy, bvz
                                       // and bwa. As in CompareTo, the call is made on the field,
                                       // so a null field value would throw here.
                                       if (bur.Equals(instrumentState.bur, comp))
                                       {
                                          if (bus == instrumentState.bus)
                                          {
                                             if (but == instrumentState.but)
                                             {
                                                if (buu == instrumentState.buu)
                                                {
                                                   if (buv == instrumentState.buv)
                                                   {
                                                      if (buw == instrumentState.buw)
                                                      {
                                                         if (bux == instrumentState.bux)
                                                         {
                                                            if (buy == instrumentState.buy)
                                                            {
                                                               if (buz == instrumentState.buz)
                                                               {
                                                                  if (bva == instrumentState.bva)
                                                                  {
                                                                     if (bvb == instrumentState.bvb)
                                                                     {
                                                                        if (bvc == instrumentState.bvc)
                                                                        {
                                                                           if (bvd.Equals(instrumentState.bvd, comp))
                                                                           {
                                                                              // The static string.Equals treats two nulls as equal
                                                                              // and one null as unequal. The test is ordinal and
                                                                              // case-sensitive, the same basis as CompareOrdinal
                                                                              // in CompareTo.
                                                                              if (string.Equals(bve, instrumentState.bve))
                                                                              {
                                                                                 if (string.Equals(bvf, instrumentState.bvf))
                                                                                 {
                                                                                    if (bvg == instrumentState.bvg)
                                                                                    {
                                                                                       if (bvh == instrumentState.bvh)
                                                                                       {
                                                                                          if (bvi == instrumentState.bvi)
                                                                                          {
                                                                                             if (bvj == instrumentState.bvj)
                                                                                             {
                                                                                                if (bvk == instrumentState.bvk)
                                                                                                {
                                                                                                   if (bvl == instrumentState.bvl)
                                                                                                   {
                                                                                                      if (bvm == instrumentState.bvm)
                                                                                                      {
                                                                                                         if (bvn == instrumentState.bvn)
                                                                                                         {
                                                                                                            if (bvo.Equals(instrumentState.bvo, comp))
                                                                                                            {
                                                                                                               if (bvp == instrumentState.bvp)
                                                                                                               {
                                                                                                                  if (bvq.Equals(instrumentState.bvq, comp))
                                                                                                                  {
                                                                                                                     if (bvr == instrumentState.bvr)
                                                                                                                     {
                                                                                                                        if (bvs.Equals(instrumentState.bvs, comp))
                                                                                                                        {
                                                                                                                           if (bvt == instrumentState.bvt)
                                                                                                                           {
                                                                                                                              if (string.Equals(bvu, instrumentState.bvu))
                                                                                                                              {
                                                                                                                                 if (bvv.Equals(instrumentState.bvv, comp))
                                                                                                                                 {
                                                                                                                                    // bvw and bvx are the only fields tested through
                                                                                                                                    // F#'s generic equality, which decides equality by
                                                                                                                                    // their runtime types under comp.
                                                                                                                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bvw, instrumentState.bvw))
                                                                                                                                    {
                                                                                                                                       if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bvx, instrumentState.bvx))
                                                                                                                                       {
                                                                                                                                          if (bvy.Equals(instrumentState.bvy, comp))
                                                                                                                                          {
                                                                                                                                             if (bvz.Equals(instrumentState.bvz, comp))
                                                                                                                                             {
                                                                                                                                                if (bwa.Equals(instrumentState.bwa, comp))
                                                                                                                                                {
                                                                                                                                                   // With every earlier field matched, bwb alone
                                                                                                                                                   // decides the result.
                                                                                                                                                   return bwb == instrumentState.bwb;
                                                                                                                                                }

                                                                                                                                                // Each return of false from here outward closes one
                                                                                                                                                // level of the chain. It is reached when the field
                                                                                                                                                // tested at that level differs, so no later field is
                                                                                                                                                // examined.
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

               // obj is either null or not an InstrumentState.
               return false;
            }

            // With a null receiver, equality holds only when obj is null too.
            return !(obj != null);
         }
      }
   }
}
