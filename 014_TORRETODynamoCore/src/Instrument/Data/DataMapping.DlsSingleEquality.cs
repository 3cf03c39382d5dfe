/*
 * Gives the struct DlsSliceMapping field-by-field value equality in two forms. One form is driven
 * by a caller-supplied IEqualityComparer for structural comparison; the other uses default
 * equality for IEquatable and object.Equals. Both typed methods walk the same 15 fields in the
 * same fixed order and return false at the first mismatch, so two instances are equal only when
 * every field matches. The object overloads only type-test their argument and forward to the
 * matching typed method, so null or a value of any other type is unequal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Data {
  public static partial class DataMapping {
    internal static partial class Internal {
      internal static partial class DlsSingleDaemonMapping {
        internal partial struct DlsSliceMapping : IEquatable<DlsSliceMapping>, IStructuralEquatable, IComparable<DlsSliceMapping>, IComparable, IStructuralComparable {
          /// <summary>
          /// Structural equality under comp: dic, did, die, dif, dig, dik and dil get comp passed
          /// into their own Equals, so nested values are compared with the same comparer. The
          /// remaining fields go through F# generic equality with comp. Each check is nested inside
          /// the previous one, so later fields are never examined once an earlier one differs.
          /// </summary>
          internal bool Equals(DlsSliceMapping obj, IEqualityComparer comp) {
            TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType dic = this.dic;
            TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType dic2 = obj.dic;
            // dic is checked first; if it differs, the method falls to the final return false
            // without reading any other field.
            if (dic.Equals(dic2, comp)) {
              SingleValueMapping did = this.did;
              SingleValueMapping did2 = obj.did;
              if (did.Equals(did2, comp)) {
                MultiValueMapping die = this.die;
                MultiValueMapping die2 = obj.die;
                if (die.Equals(die2, comp)) {
                  // The did and did2 locals are reused for dif, dig, dik and dil, because these
                  // fields share the SingleValueMapping type.
                  did = this.dif;
                  did2 = obj.dif;
                  if (did.Equals(did2, comp)) {
                    did = this.dig;
                    did2 = obj.dig;
                    if (did.Equals(did2, comp)) {
                      // dih, dii and dij, and later dim through diq, are compared by
                      // GenericEqualityWithComparerIntrinsic, which hands the pair to comp instead
                      // of calling a typed Equals on the field.
                      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dih, obj.dih)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dii, obj.dii)) {
                          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dij, obj.dij)) {
                            did = this.dik;
                            did2 = obj.dik;
                            if (did.Equals(did2, comp)) {
                              did = this.dil;
                              did2 = obj.dil;
                              if (did.Equals(did2, comp)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dim, obj.dim)) {
                                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, din, obj.din)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dio, obj.dio)) {
                                      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, dip, obj.dip)) {
                                        // diq is the last field, and its comparison result is the
                                        // method's result, so true here means all 15 fields
                                        // matched.
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, diq, obj.diq);
                                      }
                                      // Each return false from here down closes one nested check,
                                      // in reverse order of the fields above.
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
          /// <summary>
          /// IStructuralEquatable entry point: a boxed DlsSliceMapping is unboxed into a local and
          /// compared with comp. Null or another type yields false rather than an exception.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp) {
            if (obj is DlsSliceMapping) {
              DlsSliceMapping dlsSliceMapping = (DlsSliceMapping)obj;
              return Equals(dlsSliceMapping, comp);
            }
            return false;
          }
          /// <summary>
          /// Default equality for IEquatable, in the same field order as the comparer version. Here
          /// the mapping fields use their one-argument Equals, and the other fields use
          /// GenericEqualityERIntrinsic, F#'s equivalence-relation mode, under which a floating NaN
          /// counts as equal to itself.
          /// </summary>
          public bool Equals(DlsSliceMapping obj) {
            if (dic.Equals(obj.dic)) {
              SingleValueMapping sliceSingleValueMapping = did;
              if (sliceSingleValueMapping.Equals(obj.did)) {
                MultiValueMapping sliceMultiValueMapping = die;
                if (sliceMultiValueMapping.Equals(obj.die)) {
                  sliceSingleValueMapping = dif;
                  if (sliceSingleValueMapping.Equals(obj.dif)) {
                    sliceSingleValueMapping = dig;
                    if (sliceSingleValueMapping.Equals(obj.dig)) {
                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dih, obj.dih)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dii, obj.dii)) {
                          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dij, obj.dij)) {
                            sliceSingleValueMapping = dik;
                            if (sliceSingleValueMapping.Equals(obj.dik)) {
                              sliceSingleValueMapping = dil;
                              if (sliceSingleValueMapping.Equals(obj.dil)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dim, obj.dim)) {
                                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(din, obj.din)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dio, obj.dio)) {
                                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(dip, obj.dip)) {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(diq, obj.diq);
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
          /// <summary>
          /// Overrides object.Equals by forwarding to the typed Equals, so it agrees with
          /// IEquatable equality; null and non-DlsSliceMapping arguments return false.
          /// </summary>
          public override bool Equals(object obj) {
            if (obj is DlsSliceMapping) {
              return Equals((DlsSliceMapping)obj);
            }
            return false;
          }
        }
      }
    }
  }
}
