/*
 * Gives PlateUserParameters value semantics by ordering, hashing and equality-testing its fields,
 * using F# runtime helpers from HashCompare for option-valued and generic values. Both CompareTo
 * overloads walk the fields in a fixed order from mu to nr, return at the first non-zero step, and
 * hand remaining ties to UserParameters.kt or UserParameters.ku. GetHashCode(comp) and
 * Equals(object, comp) both cover all 28 fields, mu through nv. The parameterless GetHashCode and
 * CompareTo(object) only route to the comparer-taking hash and the typed CompareTo, so a change to
 * the field set or order has to be repeated in every method here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common {
  public static partial class UserParameters {

    public sealed partial class PlateUserParameters : IEquatable<PlateUserParameters>, IStructuralEquatable, IComparable<PlateUserParameters>, IComparable, IStructuralComparable {
      /// <summary>
      /// Orders two instances field by field and returns the first non-zero result. For example, if
      /// mu is 3 here and 7 in obj, 3.CompareTo(7) is negative, Math.Sign turns it into -1, and no
      /// later field is looked at. A null argument sorts below any instance, so it gives 1.
      /// </summary>
      public int CompareTo(PlateUserParameters obj) {
        // Null compares equal to null and below any instance, which mirrors the handling of a null
        // argument in the else branch.
        if ((object)this != null) {
          if (obj != null) {
            int res = 0;
            // F#'s shared generic comparer is captured once and handed to every nested structural
            // or option comparison below. This overload therefore follows the same per-field rules
            // as CompareTo(object, IComparer), differing only in how the nr step and ties are
            // finished.
            IComparer gcomp = GenericComparer;
            // mu, mv and mw are compared with their own CompareTo and clamped by Math.Sign, so
            // these steps only ever yield -1, 0 or 1.
            res = (System.Math.Sign(mu.CompareTo(obj.mu)));
            if (res != 0)
              return res;
            else {
              res = (System.Math.Sign(mv.CompareTo(obj.mv)));
              if (res != 0)
                return res;
              else {
                res = (System.Math.Sign(mw.CompareTo(obj.mw)));
                if (res != 0)
                  return res;
                else {
                  // mx is a double. The three operator tests settle ordinary values directly; for
                  // example, 1.5 against 2.0 gives -1. Only when none of them holds, meaning at
                  // least one side is NaN, is gcomp asked, so where NaN sorts is up to the
                  // comparer rather than the operators.
                  res = mx < obj.mx ? -1 : mx > obj.mx ? 1 : mx == obj.mx ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, mx, obj.mx);
                  if (res != 0)
                    return res;
                  else {
                    // my provides its own structural CompareTo and is handed gcomp; nl, nm, nn, np
                    // and nq are compared the same way further down.
                    res = my.CompareTo((object)obj.my, gcomp);
                    if (res != 0)
                      return res;
                    else {
                      res = mz < obj.mz ? -1 : mz > obj.mz ? 1 : mz == obj.mz ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, mz, obj.mz);
                      if (res != 0)
                        return res;
                      else {
                        // na, nb and nc, and later nh and ni, are booleans, as the 1-or-0 hashing
                        // below shows. Boolean.CompareTo puts false before true, so false against
                        // true returns -1.
                        res = (System.Math.Sign(na.CompareTo(obj.na)));
                        if (res != 0)
                          return res;
                        else {
                          res = (System.Math.Sign(nb.CompareTo(obj.nb)));
                          if (res != 0)
                            return res;
                          else {
                            res = (System.Math.Sign(nc.CompareTo(obj.nc)));
                            if (res != 0)
                              return res;
                            else {
                              // nd and ne use the same pattern as mx. For example, nd of 0.0
                              // against -0.0 gives 0, because == treats the two zeros as equal.
                              res = nd < obj.nd ? -1 : nd > obj.nd ? 1 : nd == obj.nd ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, nd, obj.nd);
                              if (res != 0)
                                return res;
                              else {
                                res = ne < obj.ne ? -1 : ne > obj.ne ? 1 : ne == obj.ne ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(gcomp, ne, obj.ne);
                                if (res != 0)
                                  return res;
                                else {
                                  // The option-valued fields nf, ng, nj, nk, no and nr are passed
                                  // to F# generic comparison with gcomp rather than compared
                                  // directly, so that helper decides how absent values and
                                  // payloads order.
                                  res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(gcomp, nf, obj.nf);
                                  if (res != 0)
                                    return res;
                                  else {
                                    res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(gcomp, ng, obj.ng);
                                    if (res != 0)
                                      return res;
                                    else {
                                      res = (System.Math.Sign(nh.CompareTo(obj.nh)));
                                      if (res != 0)
                                        return res;
                                      else {
                                        res = (System.Math.Sign(ni.CompareTo(obj.ni)));
                                        if (res != 0)
                                          return res;
                                        else {
                                          res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(gcomp, nj, obj.nj);
                                          if (res != 0)
                                            return res;
                                          else {
                                            res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(gcomp, nk, obj.nk);
                                            if (res != 0)
                                              return res;
                                            else {
                                              res = nl.CompareTo((object)obj.nl, gcomp);
                                              if (res != 0)
                                                return res;
                                              else {
                                                res = nm.CompareTo((object)obj.nm, gcomp);
                                                if (res != 0)
                                                  return res;
                                                else {
                                                  res = nn.CompareTo((object)obj.nn, gcomp);
                                                  if (res != 0)
                                                    return res;
                                                  else {
                                                    // no is the last string-option field; np and nq
                                                    // after it return to the structural CompareTo
                                                    // pattern used for my.
                                                    res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(gcomp, no, obj.no);
                                                    if (res != 0)
                                                      return res;
                                                    else {
                                                      res = np.CompareTo((object)obj.np, gcomp);
                                                      if (res != 0)
                                                        return res;
                                                      else {
                                                        res = nq.CompareTo((object)obj.nq, gcomp);
                                                        if (res != 0)
                                                          return res;
                                                        else {
                                                          // nr is the last field ordered directly in this
                                                          // method. If it ties, the result is whatever
                                                          // UserParameters.kt returns for this pair, and ns to
                                                          // nv are not compared in this method's own code.
                                                          res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Plates.Plate>>(gcomp, nr, obj.nr);
                                                          if (res != 0)
                                                            return res;
                                                          else
                                                            return UserParameters.kt(this, obj, null);
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
            return 1;
        }
        else
          return obj == null ? 0 : -1;
      }
      /// <summary>
      /// The cast comes before delegating, so an argument of any other type throws
      /// InvalidCastException. A null argument casts to null and, through the typed overload,
      /// yields 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((PlateUserParameters)obj);
      /// <summary>
      /// Uses the same field order and per-field rules as the typed overload. The difference is
      /// that every nested, NaN-fallback and option comparison uses the caller's comp instead of
      /// F#'s generic comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        // The cast happens before any null test, so a non-PlateUserParameters argument throws here
        // rather than reaching the null handling below.
        PlateUserParameters tupledArg = (PlateUserParameters)obj;
        if ((object)this != null) {
          if ((PlateUserParameters)obj != null) {
            int res = 0;
            // Starts the same chain as the typed overload, with mu, mv and mw each clamped to -1,
            // 0 or 1 by Math.Sign.
            res = (System.Math.Sign(mu.CompareTo(tupledArg.mu)));
            if (res != 0)
              return res;
            else {
              res = (System.Math.Sign(mv.CompareTo(tupledArg.mv)));
              if (res != 0)
                return res;
              else {
                res = (System.Math.Sign(mw.CompareTo(tupledArg.mw)));
                if (res != 0)
                  return res;
                else {
                  // A NaN in mx falls back to comp, so the caller's comparer decides where NaN
                  // sorts. With both values at 2.0, the == test gives 0 and the walk moves on to
                  // my.
                  res = mx < tupledArg.mx ? -1 : mx > tupledArg.mx ? 1 : mx == tupledArg.mx ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, mx, tupledArg.mx);
                  if (res != 0)
                    return res;
                  else {
                    res = my.CompareTo((object)tupledArg.my, comp);
                    if (res != 0)
                      return res;
                    else {
                      res = mz < tupledArg.mz ? -1 : mz > tupledArg.mz ? 1 : mz == tupledArg.mz ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, mz, tupledArg.mz);
                      if (res != 0)
                        return res;
                      else {
                        res = (System.Math.Sign(na.CompareTo(tupledArg.na)));
                        if (res != 0)
                          return res;
                        else {
                          res = (System.Math.Sign(nb.CompareTo(tupledArg.nb)));
                          if (res != 0)
                            return res;
                          else {
                            res = (System.Math.Sign(nc.CompareTo(tupledArg.nc)));
                            if (res != 0)
                              return res;
                            else {
                              res = nd < tupledArg.nd ? -1 : nd > tupledArg.nd ? 1 : nd == tupledArg.nd ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, nd, tupledArg.nd);
                              if (res != 0)
                                return res;
                              else {
                                res = ne < tupledArg.ne ? -1 : ne > tupledArg.ne ? 1 : ne == tupledArg.ne ? 0 : HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, ne, tupledArg.ne);
                                if (res != 0)
                                  return res;
                                else {
                                  res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, nf, tupledArg.nf);
                                  if (res != 0)
                                    return res;
                                  else {
                                    res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, ng, tupledArg.ng);
                                    if (res != 0)
                                      return res;
                                    else {
                                      res = (System.Math.Sign(nh.CompareTo(tupledArg.nh)));
                                      if (res != 0)
                                        return res;
                                      else {
                                        res = (System.Math.Sign(ni.CompareTo(tupledArg.ni)));
                                        if (res != 0)
                                          return res;
                                        else {
                                          res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, nj, tupledArg.nj);
                                          if (res != 0)
                                            return res;
                                          else {
                                            res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, nk, tupledArg.nk);
                                            if (res != 0)
                                              return res;
                                            else {
                                              // nl, nm and nn each receive comp, the same comparer
                                              // this method was called with.
                                              res = nl.CompareTo((object)tupledArg.nl, comp);
                                              if (res != 0)
                                                return res;
                                              else {
                                                res = nm.CompareTo((object)tupledArg.nm, comp);
                                                if (res != 0)
                                                  return res;
                                                else {
                                                  res = nn.CompareTo((object)tupledArg.nn, comp);
                                                  if (res != 0)
                                                    return res;
                                                  else {
                                                    res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, no, tupledArg.no);
                                                    if (res != 0)
                                                      return res;
                                                    else {
                                                      res = np.CompareTo((object)tupledArg.np, comp);
                                                      if (res != 0)
                                                        return res;
                                                      else {
                                                        res = nq.CompareTo((object)tupledArg.nq, comp);
                                                        if (res != 0)
                                                          return res;
                                                        else {
                                                          res = HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Plates.Plate>>(comp, nr, tupledArg.nr);
                                                          // Unlike the typed overload, only a negative nr
                                                          // result returns at once. A zero or positive result
                                                          // is passed as res into UserParameters.ku, together
                                                          // with comp and both instances, and ku's return
                                                          // value becomes this method's result.
                                                          if (res < 0)
                                                            return res;
                                                          else
                                                            return UserParameters.ku(comp, this, tupledArg, res, null);
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
            return 1;
        }
        else
          return obj == null ? 0 : -1;
      }
      /// <summary>
      /// Hashes with F#'s generic equality comparer, so it gives the same value as
      /// GetHashCode(comp) called with that comparer.
      /// </summary>
      public override sealed int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Folds all 28 fields into one int, starting from nv and ending with mu. Mix is not
      /// symmetric in its arguments, so reordering these steps changes every hash value.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if ((object)this != null) {
          // Mix adds the constant, the new field hash and two shifts of the running seed. For
          // example, Mix(0, 5) = -1640531527 + 5 = -1640531522, and with a seed of 4 the shifts
          // add 256 + 1 = 257. seed >> 2 keeps the sign of a negative seed, and sums past the int
          // range wrap in an unchecked context.
          int Mix(int seed, int hash) => -1640531527 + (hash + ((seed << 6) + (seed >> 2)));
          int num = 0;
          // Fields with their own structural hash receive comp, the same comparer that
          // Equals(object, comp) hands them.
          num = Mix(num, nv.GetHashCode(comp));
          num = Mix(num, nu.GetHashCode(comp));
          num = Mix(num, nt.GetHashCode(comp));
          num = Mix(num, ns.GetHashCode(comp));
          // Option and double fields go through HashCompare's generic hash with comp instead of a
          // direct GetHashCode call.
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Plates.Plate>>(comp, nr));
          num = Mix(num, nq.GetHashCode(comp));
          num = Mix(num, np.GetHashCode(comp));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, no));
          num = Mix(num, nn.GetHashCode(comp));
          num = Mix(num, nm.GetHashCode(comp));
          num = Mix(num, nl.GetHashCode(comp));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, nk));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, nj));
          // Booleans contribute 1 or 0, so flipping ni from false to true changes the hash input
          // at this step by exactly one.
          num = Mix(num, ni ? 1 : 0);
          num = Mix(num, nh ? 1 : 0);
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, ng));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, nf));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ne));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<double>(comp, nd));
          num = Mix(num, nc ? 1 : 0);
          num = Mix(num, nb ? 1 : 0);
          num = Mix(num, na ? 1 : 0);
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<double>(comp, mz));
          num = Mix(num, my.GetHashCode(comp));
          num = Mix(num, HashCompare.GenericHashWithComparerIntrinsic<double>(comp, mx));
          // The int fields mw, mv and mu are mixed in as their raw values. Because mu is folded
          // last, the final result is -1640531527 plus mu plus the shifted seed.
          num = Mix(num, mw);
          num = Mix(num, mv);
          num = Mix(num, mu);
          return num;
        }
        else
          return 0;
      }
      /// <summary>
      /// Returns true only when obj is a PlateUserParameters whose 28 fields all match, checked
      /// from mu to nv. The &amp;&amp; chain short-circuits, so the first mismatch ends the test.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if ((object)this != null) {
          // as yields null both for null and for any other type, so those arguments return false
          // here instead of throwing as the CompareTo overloads do for a foreign type.
          PlateUserParameters tupledArg = obj as PlateUserParameters;
          if (tupledArg != null) {
            // Ints, booleans and the doubles mx, mz, nd and ne are compared with ==, so a NaN in
            // any of those doubles makes this return false, even when obj is this same instance.
            // The remaining fields use comp through their own Equals or HashCompare.
            if (mu == tupledArg.mu
                && mv == tupledArg.mv
                && mw == tupledArg.mw
                && mx == tupledArg.mx
                && my.Equals((object)tupledArg.my, comp)
                && mz == tupledArg.mz
                && na == tupledArg.na
                && nb == tupledArg.nb
                && nc == tupledArg.nc
                && nd == tupledArg.nd
                && ne == tupledArg.ne
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, nf, tupledArg.nf)
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, ng, tupledArg.ng)
                && nh == tupledArg.nh
                && ni == tupledArg.ni
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, nj, tupledArg.nj)
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, nk, tupledArg.nk)
                && nl.Equals((object)tupledArg.nl, comp)
                && nm.Equals((object)tupledArg.nm, comp)
                && nn.Equals((object)tupledArg.nn, comp)
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, no, tupledArg.no)
                && np.Equals((object)tupledArg.np, comp)
                && nq.Equals((object)tupledArg.nq, comp)
                && HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Plates.Plate>>(comp, nr, tupledArg.nr)
                && ns.Equals((object)tupledArg.ns, comp)
                && nt.Equals((object)tupledArg.nt, comp)
                && nu.Equals((object)tupledArg.nu, comp))
              return nv.Equals((object)tupledArg.nv, comp);
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == null;
      }
    }
  }
}
