/*
 * Defines value records for colours and their equality, hashing and ordering: ColorRGB holds three
 * ints, ThemeColors holds nine ColorRGB slots, and WellSelectionColorStore holds eight ColorRGB
 * slots. This part of Preset adds its structural equality, hashing and ordering. Every comparison
 * walks the fields in declaration order and stops at the first non-zero result, so earlier fields
 * decide the order before later ones are read. ThemeColors hands each slot to ColorRGB's
 * comparer-taking members, so two themes are ordered by their colours' red, green and blue values,
 * slot by slot. Each record exposes its fields only through get-only properties.
 */
using System;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public sealed partial class Preset : System.IEquatable<Shared.Preset>, System.Collections.IStructuralEquatable, System.IComparable<Shared.Preset>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Orders two presets by field. The fields are read in this order: bze (int), bzf (string,
      /// ordinal), bzg (DateTime), bzh (Workflow), bzi (UserParameters) and bzj (WavelengthClass).
      /// The first field that differs decides the result, and later fields are not read. Callers
      /// should rely only on the sign of the result, because the string and nested comparisons can
      /// return values other than -1 and 1. An argument that is not a Preset throws
      /// InvalidCastException at the cast.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        Shared.Preset other = (Shared.Preset) obj;

        // A null argument sorts before any preset, so this instance compares as greater and 1 is
        // returned.
        if ((Shared.Preset) obj == null) {
          return 1;
        } else {
          // The ints are mapped to -1, 0 or 1 by explicit tests. A subtraction is not used here,
          // because it could overflow for values far apart.
          int idResult;
          int left = this.bze;
          int right = other.bze;

          if (left > right) {
            idResult = 1;
          } else {
            if (left < right) {
              idResult = -1;
            } else {
              idResult = 0;
            }
          }

          // Only a tie on bze falls through to the next field. For example, bze values 3 and 7
          // give -1 here, whatever the names are.
          if (idResult < 0) {
            return idResult;
          } else {
            if (idResult > 0) {
              return idResult;
            } else {
              // Ordinal comparison orders names by UTF-16 code unit, so the result does not depend
              // on culture. "B" sorts before "a". The result is returned as is, so it can be any
              // negative or positive int.
              int nameResult = System.String.CompareOrdinal(this.bzf, other.bzf);

              if (nameResult < 0) {
                return nameResult;
              } else {
                if (nameResult > 0) {
                  return nameResult;
                } else {
                  // DateTime.Compare orders by tick count only. Two values that differ only in
                  // Kind compare as equal here.
                  int dateResult = System.DateTime.Compare(this.bzg, other.bzg);

                  if (dateResult < 0) {
                    return dateResult;
                  } else {
                    if (dateResult > 0) {
                      return dateResult;
                    } else {
                      // The caller's comparer is passed down to the nested records, so a custom
                      // comparer given to this method also applies inside bzh, bzi and bzj. The
                      // field must not be null here, because its instance method is called.
                      int workflowResult;
                      Shared.Workflow workflow = this.bzh;
                      Shared.Workflow otherWorkflow = other.bzh;
                      workflowResult = workflow.CompareTo(otherWorkflow, comp);

                      if (workflowResult < 0) {
                        return workflowResult;
                      } else {
                        if (workflowResult > 0) {
                          return workflowResult;
                        } else {
                          int parametersResult;
                          Shared.UserParameters parameters = this.bzi;
                          Shared.UserParameters otherParameters = other.bzi;
                          // Reached only when bze, bzf, bzg and bzh all tie.
                          parametersResult = parameters.CompareTo(otherParameters, comp);

                          if (parametersResult < 0) {
                            return parametersResult;
                          } else {
                            if (parametersResult > 0) {
                              return parametersResult;
                            } else {
                              Shared.WavelengthClass wavelength = this.bzj;
                              Shared.WavelengthClass otherWavelength = other.bzj;
                              // The last field's result is returned directly. Two presets compare
                              // as 0 only when all six fields tie.
                              return wavelength.CompareTo(otherWavelength, comp);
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

      /// <summary>
      /// Builds the hash from the last field to the first, starting from 0. Each step adds a fixed
      /// constant, the field's hash, and the previous hash shifted left by 6 and right by 2. Any
      /// field that Equals compares must also feed this chain, or equal presets could hash
      /// differently.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        int hash = 0;
        // The nested records receive the caller's comparer. bzj, bzi and bzh must be non-null,
        // because their methods are called directly.
        hash = -1640531527 + (this.bzj.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.bzi.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.bzh.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        // bzg is hashed through F# generic hashing with the same comparer, so it matches the F#
        // structural hashing rules for DateTime.
        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.bzg) + ((hash << 6) + (hash >> 2)));
        // A null name contributes 0, so a null name and any name whose hash happens to be 0 feed
        // the same value into the chain. Equals still tells them apart. The name uses the string's
        // own GetHashCode, not the comparer.
        var name = this.bzf;
        int nameHash;

        if (name == null) {
          nameHash = 0;
        } else {
          nameHash = name.GetHashCode();
        }

        hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
        // bze is mixed in last, so it is the only field added without further shifting.
        hash = -1640531527 + (this.bze + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Uses F# generic equality semantics, so this hash agrees with the comparer-taking overload
      /// used by F# collections.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Field-by-field equality that returns false at the first mismatch. Any object that is not a
      /// Preset, including null, is unequal, because the "as" cast yields null.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        var other = obj as Shared.Preset;

        if (other == null) {
          return false;
        } else {
          if (this.bze == other.bze) {
            // The static String.Equals is ordinal and treats two null names as equal, so it does
            // not throw on null.
            if (System.String.Equals(this.bzf,  other.bzf)) {
              // DateTime equality compares ticks only, matching the Compare call used for
              // ordering.
              if (System.DateTime.Equals(this.bzg, other.bzg)) {
                Shared.Workflow workflow = this.bzh;
                Shared.Workflow otherWorkflow = other.bzh;

                // The comparer is passed into the nested records so that their inner fields follow
                // the same equality rules.
                if (workflow.Equals(otherWorkflow, comp)) {
                  Shared.UserParameters parameters = this.bzi;
                  Shared.UserParameters otherParameters = other.bzi;

                  if (parameters.Equals(otherParameters, comp)) {
                    Shared.WavelengthClass wavelength = this.bzj;
                    Shared.WavelengthClass otherWavelength = other.bzj;
                    return wavelength.Equals(otherWavelength, comp);
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Typed equality over the same six fields, in the same order as the comparer overload. The
      /// nested fields here use their own Equals overloads instead of a passed comparer.
      /// </summary>
      public bool Equals(Shared.Preset obj) {
        if (obj == null) {
          return false;
        } else {
          if (this.bze == obj.bze) {
            if (System.String.Equals(this.bzf,  obj.bzf)) {
              if (System.DateTime.Equals(this.bzg, obj.bzg)) {
                if (this.bzh.Equals(obj.bzh)) {
                  if (this.bzi.Equals(obj.bzi)) {
                    return this.bzj.Equals(obj.bzj);
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Routes every object-typed equality check to the typed overload. A non-Preset or null
      /// argument gives false instead of throwing.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var other = obj as Shared.Preset;

        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// An immutable RGB triple with structural equality, hashing and lexicographic ordering. The
    /// shown code does not check a range, so negative values or values above 255 are stored as
    /// given.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ColorRGB : System.IEquatable<Shared.ColorRGB>, System.Collections.IStructuralEquatable, System.IComparable<Shared.ColorRGB>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for red. It is hidden from debugger views, so the public property is what
      /// shows while debugging.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int _red;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int _green;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int _blue;

      /// <summary>
      /// The CompilationMapping index gives each property's position in the record. Red is position
      /// 0, green 1 and blue 2, which is also the order used for comparison.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int red {
        get { return this._red;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int green {
        get { return this._green;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public int blue {
        get { return this._blue;}
      }

      /// <summary>
      /// Stores the three channels unchanged. An object built this way is never modified by the
      /// shown members.
      /// </summary>
      public ColorRGB(int red, int green, int blue) {
        this._red = red;
        this._green = green;
        this._blue = blue;
      }

      /// <summary>
      /// Renders the record with F# "%+A" structured formatting, so the text lists the field names
      /// and values.
      /// </summary>
      public override string ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.ColorRGB, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.ColorRGB, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.ColorRGB>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Lexicographic order: red first, then green, then blue. For example, (10,20,30) against
      /// (10,25,0) ties on red and gives -1 on green, so blue is never read. A null argument
      /// compares as smaller, so 1 is returned.
      /// </summary>
      public int CompareTo(Shared.ColorRGB obj) {
        if (obj == null) {
          return 1;
        } else {
          int redResult;
          int left = this._red;
          int right = obj._red;

          if (left > right) {
            redResult = 1;
          } else {
            if (left < right) {
              redResult = -1;
            } else {
              redResult = 0;
            }
          }

          // Only a red tie moves on to green. The left and right locals are reused for each
          // channel.
          if (redResult < 0) {
            return redResult;
          } else {
            if (redResult > 0) {
              return redResult;
            } else {
              int greenResult;
              left = this._green;
              right = obj._green;

              if (left > right) {
                greenResult = 1;
              } else {
                if (left < right) {
                  greenResult = -1;
                } else {
                  greenResult = 0;
                }
              }

              if (greenResult < 0) {
                return greenResult;
              } else {
                if (greenResult > 0) {
                  return greenResult;
                } else {
                  // The last channel's outcome is returned directly as -1, 0 or 1.
                  left = this._blue;
                  right = obj._blue;

                  if (left > right) {
                    return 1;
                  } else {
                    if (left < right) {
                      return -1;
                    } else {
                      return 0;
                    }
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Non-generic entry point. Null reaches the typed overload and returns 1. A non-ColorRGB
      /// argument throws InvalidCastException at the cast.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((Shared.ColorRGB) obj);
      }

      /// <summary>
      /// Same ordering as the typed overload. The comparer is accepted but not used, because every
      /// field is an int. ThemeColors calls this overload for each of its slots.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        Shared.ColorRGB other = (Shared.ColorRGB) obj;

        // The cast has already succeeded for null, so a null argument lands here and sorts below
        // this instance.
        if ((Shared.ColorRGB) obj == null) {
          return 1;
        } else {
          int redResult;
          int left = this._red;
          int right = other._red;

          if (left > right) {
            redResult = 1;
          } else {
            if (left < right) {
              redResult = -1;
            } else {
              redResult = 0;
            }
          }

          if (redResult < 0) {
            return redResult;
          } else {
            if (redResult > 0) {
              return redResult;
            } else {
              int greenResult;
              left = this._green;
              right = other._green;

              if (left > right) {
                greenResult = 1;
              } else {
                if (left < right) {
                  greenResult = -1;
                } else {
                  greenResult = 0;
                }
              }

              if (greenResult < 0) {
                return greenResult;
              } else {
                if (greenResult > 0) {
                  return greenResult;
                } else {
                  left = this._blue;
                  right = other._blue;

                  if (left > right) {
                    return 1;
                  } else {
                    if (left < right) {
                      return -1;
                    } else {
                      return 0;
                    }
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Mixes blue, then green, then red into a hash that starts at 0. Each step adds a fixed
      /// constant to the channel value and to the previous hash shifted left by 6 plus the previous
      /// hash shifted right by 2. The comparer is not used.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        int hash = 0;
        // On this first step the previous hash is 0, so both shifts contribute 0. For blue = 5 the
        // result is -1640531527 + 5 = -1640531522, and the next two steps build on that value.
        hash = -1640531527 + (this._blue + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._green + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._red + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Shares one hash routine with the structural overload. Since that routine ignores the
      /// comparer, both overloads always give the same value.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Exact integer match on all three channels, stopping at the first mismatch. Null and
      /// objects of other types are unequal.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        var other = obj as Shared.ColorRGB;

        if (other == null) {
          return false;
        } else {
          if (this._red == other._red) {
            if (this._green == other._green) {
              return this._blue == other._blue;
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Typed equality with the same channel rule as the comparer overload, so both overloads
      /// agree for every pair.
      /// </summary>
      public bool Equals(Shared.ColorRGB obj) {
        if (obj == null) {
          return false;
        } else {
          if (this._red == obj._red) {
            if (this._green == obj._green) {
              return this._blue == obj._blue;
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Sends the object overload to the typed one. A null or foreign argument gives false and
      /// does not throw.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var other = obj as Shared.ColorRGB;

        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    /// <summary>
    /// A theme made of nine ColorRGB slots. Equality, hashing and ordering all go slot by slot in
    /// the order the constructor takes them. Every slot must be non-null for those members to work,
    /// because each slot's methods are called directly.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ThemeColors : System.IEquatable<Shared.ThemeColors>, System.Collections.IStructuralEquatable, System.IComparable<Shared.ThemeColors>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for background. Like every slot, it is set only by the constructor in the
      /// code shown here.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _background;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _card;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _selection;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _banner;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _text;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _errorText;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _warningText;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _topToolbar;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB _secondaryText;

      /// <summary>
      /// The Field indexes 0 to 8 record the slot order, from background through secondaryText.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public Shared.ColorRGB background {
        get { return this._background;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public Shared.ColorRGB card {
        get { return this._card;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public Shared.ColorRGB selection {
        get { return this._selection;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public Shared.ColorRGB banner {
        get { return this._banner;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public Shared.ColorRGB text {
        get { return this._text;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public Shared.ColorRGB errorText {
        get { return this._errorText;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
      public Shared.ColorRGB warningText {
        get { return this._warningText;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
      public Shared.ColorRGB topToolbar {
        get { return this._topToolbar;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
      public Shared.ColorRGB secondaryText {
        get { return this._secondaryText;}
      }

      /// <summary>
      /// Stores the nine references as given, without copying or null checks. Passing null for a
      /// slot makes later Equals, CompareTo and GetHashCode calls throw NullReferenceException.
      /// </summary>
      public ThemeColors(Shared.ColorRGB background, Shared.ColorRGB card, Shared.ColorRGB selection, Shared.ColorRGB banner, Shared.ColorRGB text, Shared.ColorRGB errorText, Shared.ColorRGB warningText, Shared.ColorRGB topToolbar, Shared.ColorRGB secondaryText) {
        this._background = background;
        this._card = card;
        this._selection = selection;
        this._banner = banner;
        this._text = text;
        this._errorText = errorText;
        this._warningText = warningText;
        this._topToolbar = topToolbar;
        this._secondaryText = secondaryText;
      }

      /// <summary>
      /// Uses F# "%+A" structured printing, so nested ColorRGB values appear inline with their
      /// field names.
      /// </summary>
      public override string ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.ThemeColors, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.ThemeColors, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.ThemeColors>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders themes slot by slot, from background to secondaryText. The first slot whose colours
      /// differ decides the result, so the result is -1, 0 or 1. A null argument sorts below this
      /// instance.
      /// </summary>
      public int CompareTo(Shared.ThemeColors obj) {
        if (obj == null) {
          return 1;
        } else {
          int backgroundResult;
          // Each slot comparison is given F#'s generic comparer. ColorRGB's overload ignores it,
          // so the result is the same as plain channel ordering.
          System.Collections.IComparer comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          Shared.ColorRGB left = this._background;
          Shared.ColorRGB right = obj._background;
          // For example, backgrounds (0,0,0) and (0,0,1) give -1 here, and no other slot is
          // compared.
          backgroundResult = left.CompareTo(right, comparer);

          if (backgroundResult < 0) {
            return backgroundResult;
          } else {
            if (backgroundResult > 0) {
              return backgroundResult;
            } else {
              comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              left = this._card;
              right = obj._card;
              int cardResult = left.CompareTo(right, comparer);

              if (cardResult < 0) {
                return cardResult;
              } else {
                if (cardResult > 0) {
                  return cardResult;
                } else {
                  comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                  left = this._selection;
                  right = obj._selection;
                  int selectionResult = left.CompareTo(right, comparer);

                  if (selectionResult < 0) {
                    return selectionResult;
                  } else {
                    if (selectionResult > 0) {
                      return selectionResult;
                    } else {
                      comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                      left = this._banner;
                      right = obj._banner;
                      int bannerResult = left.CompareTo(right, comparer);

                      if (bannerResult < 0) {
                        return bannerResult;
                      } else {
                        if (bannerResult > 0) {
                          return bannerResult;
                        } else {
                          comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                          left = this._text;
                          right = obj._text;
                          int textResult = left.CompareTo(right, comparer);

                          if (textResult < 0) {
                            return textResult;
                          } else {
                            if (textResult > 0) {
                              return textResult;
                            } else {
                              comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                              left = this._errorText;
                              right = obj._errorText;
                              int errorTextResult = left.CompareTo(right, comparer);

                              if (errorTextResult < 0) {
                                return errorTextResult;
                              } else {
                                if (errorTextResult > 0) {
                                  return errorTextResult;
                                } else {
                                  comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                  left = this._warningText;
                                  right = obj._warningText;
                                  int warningTextResult = left.CompareTo(right, comparer);

                                  if (warningTextResult < 0) {
                                    return warningTextResult;
                                  } else {
                                    if (warningTextResult > 0) {
                                      return warningTextResult;
                                    } else {
                                      comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                      left = this._topToolbar;
                                      right = obj._topToolbar;
                                      int topToolbarResult = left.CompareTo(right, comparer);

                                      if (topToolbarResult < 0) {
                                        return topToolbarResult;
                                      } else {
                                        if (topToolbarResult > 0) {
                                          return topToolbarResult;
                                        } else {
                                          comparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                          left = this._secondaryText;
                                          right = obj._secondaryText;
                                          // The last slot's result is returned as is. The result
                                          // is 0 only when all nine colours tie on every channel.
                                          return left.CompareTo(right, comparer);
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

      /// <summary>
      /// Non-generic path. Null returns 1 through the typed overload. Any other type throws
      /// InvalidCastException at the cast.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((Shared.ThemeColors) obj);
      }

      /// <summary>
      /// The same slot order as the typed overload, with the caller's comparer passed through to
      /// each colour.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        Shared.ThemeColors other = (Shared.ThemeColors) obj;

        if ((Shared.ThemeColors) obj == null) {
          return 1;
        } else {
          int backgroundResult;
          Shared.ColorRGB left = this._background;
          Shared.ColorRGB right = other._background;
          // If the other theme's slot is null, ColorRGB returns 1 here, because that method treats
          // a null argument as smaller.
          backgroundResult = left.CompareTo(right, comp);

          if (backgroundResult < 0) {
            return backgroundResult;
          } else {
            if (backgroundResult > 0) {
              return backgroundResult;
            } else {
              left = this._card;
              right = other._card;
              int cardResult = left.CompareTo(right, comp);

              if (cardResult < 0) {
                return cardResult;
              } else {
                if (cardResult > 0) {
                  return cardResult;
                } else {
                  left = this._selection;
                  right = other._selection;
                  int selectionResult = left.CompareTo(right, comp);

                  if (selectionResult < 0) {
                    return selectionResult;
                  } else {
                    if (selectionResult > 0) {
                      return selectionResult;
                    } else {
                      left = this._banner;
                      right = other._banner;
                      int bannerResult = left.CompareTo(right, comp);

                      if (bannerResult < 0) {
                        return bannerResult;
                      } else {
                        if (bannerResult > 0) {
                          return bannerResult;
                        } else {
                          left = this._text;
                          right = other._text;
                          int textResult = left.CompareTo(right, comp);

                          if (textResult < 0) {
                            return textResult;
                          } else {
                            if (textResult > 0) {
                              return textResult;
                            } else {
                              left = this._errorText;
                              right = other._errorText;
                              int errorTextResult = left.CompareTo(right, comp);

                              if (errorTextResult < 0) {
                                return errorTextResult;
                              } else {
                                if (errorTextResult > 0) {
                                  return errorTextResult;
                                } else {
                                  left = this._warningText;
                                  right = other._warningText;
                                  int warningTextResult = left.CompareTo(right, comp);

                                  if (warningTextResult < 0) {
                                    return warningTextResult;
                                  } else {
                                    if (warningTextResult > 0) {
                                      return warningTextResult;
                                    } else {
                                      left = this._topToolbar;
                                      right = other._topToolbar;
                                      int topToolbarResult = left.CompareTo(right, comp);

                                      if (topToolbarResult < 0) {
                                        return topToolbarResult;
                                      } else {
                                        if (topToolbarResult > 0) {
                                          return topToolbarResult;
                                        } else {
                                          left = this._secondaryText;
                                          right = other._secondaryText;
                                          return left.CompareTo(right, comp);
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

      /// <summary>
      /// Hashes the slots in reverse order, from secondaryText back to background, using the same
      /// shift-and-add mixing as ColorRGB. The same nine slots feed this hash as decide Equals, so
      /// equal themes always hash alike.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        int hash = 0;
        // Each slot's structural hash depends only on its red, green and blue values, so two
        // themes that reuse equal colours in different objects still hash the same.
        hash = -1640531527 + (this._secondaryText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._topToolbar.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._warningText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._errorText.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._text.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._banner.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._selection.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._card.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._background.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Delegates to the structural hash with F#'s generic equality comparer, so the result
      /// matches what F# collections compute.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Requires all nine slots to be equal, and returns false at the first slot that differs.
      /// Null and objects of other types give false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        var other = obj as Shared.ThemeColors;

        if (other == null) {
          return false;
        } else {
          Shared.ColorRGB left = this._background;
          Shared.ColorRGB right = other._background;

          // The comparer is passed into ColorRGB, whose comparer overload matches the three
          // channels exactly.
          if (left.Equals(right, comp)) {
            left = this._card;
            right = other._card;

            if (left.Equals(right, comp)) {
              left = this._selection;
              right = other._selection;

              if (left.Equals(right, comp)) {
                left = this._banner;
                right = other._banner;

                if (left.Equals(right, comp)) {
                  left = this._text;
                  right = other._text;

                  if (left.Equals(right, comp)) {
                    left = this._errorText;
                    right = other._errorText;

                    if (left.Equals(right, comp)) {
                      left = this._warningText;
                      right = other._warningText;

                      if (left.Equals(right, comp)) {
                        left = this._topToolbar;
                        right = other._topToolbar;

                        if (left.Equals(right, comp)) {
                          left = this._secondaryText;
                          right = other._secondaryText;
                          return left.Equals(right, comp);
                        } else {
                          return false;
                        }
                      } else {
                        return false;
                      }
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Typed equality over the same nine slots and in the same order. Each slot uses ColorRGB's
      /// typed Equals.
      /// </summary>
      public bool Equals(Shared.ThemeColors obj) {
        if (obj == null) {
          return false;
        } else {
          // A null slot on the other side gives false, because ColorRGB's typed Equals rejects
          // null. A null slot on this side throws.
          if (this._background.Equals(obj._background)) {
            if (this._card.Equals(obj._card)) {
              if (this._selection.Equals(obj._selection)) {
                if (this._banner.Equals(obj._banner)) {
                  if (this._text.Equals(obj._text)) {
                    if (this._errorText.Equals(obj._errorText)) {
                      if (this._warningText.Equals(obj._warningText)) {
                        if (this._topToolbar.Equals(obj._topToolbar)) {
                          return this._secondaryText.Equals(obj._secondaryText);
                        } else {
                          return false;
                        }
                      } else {
                        return false;
                      }
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      /// <summary>
      /// Routes object equality to the typed overload. A null or non-ThemeColors argument yields
      /// false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var other = obj as Shared.ThemeColors;

        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class WellSelectionColorStore : System.IEquatable<Shared.WellSelectionColorStore>, System.Collections.IStructuralEquatable, System.IComparable<Shared.WellSelectionColorStore>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for the blank property. Each backing field in this record is exposed through
      /// the property mapped to it below.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB bzw;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB bzx;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB bzy;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB bzz;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB caa;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB cab;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB cac;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Shared.ColorRGB cad;

      /// <summary>
      /// The Field indexes 0 to 7 order the eight colour properties, from blank through
      /// resultsInvalid, matching the constructor's parameter order.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public Shared.ColorRGB blank {
        get { return this.bzw;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public Shared.ColorRGB selected {
        get { return this.bzx;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public Shared.ColorRGB progressCollected {
        get { return this.bzy;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public Shared.ColorRGB progressCollecting {
        get { return this.bzz;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public Shared.ColorRGB resultsSelected {
        get { return this.caa;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public Shared.ColorRGB resultsMax {
        get { return this.cab;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
      public Shared.ColorRGB resultsMin {
        get { return this.cac;}
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
      public Shared.ColorRGB resultsInvalid {
        get { return this.cad;}
      }

      /// <summary>
      /// Maps each parameter to its backing field in order, storing the references as given with no
      /// null checks.
      /// </summary>
      public WellSelectionColorStore(Shared.ColorRGB blank, Shared.ColorRGB selected, Shared.ColorRGB progressCollected, Shared.ColorRGB progressCollecting, Shared.ColorRGB resultsSelected, Shared.ColorRGB resultsMax, Shared.ColorRGB resultsMin, Shared.ColorRGB resultsInvalid) {
        this.bzw = blank;
        this.bzx = selected;
        this.bzy = progressCollected;
        this.bzz = progressCollecting;
        this.caa = resultsSelected;
        this.cab = resultsMax;
        this.cac = resultsMin;
        this.cad = resultsInvalid;
      }

      /// <summary>
      /// Produces F# "%+A" structured text that lists the eight colour slots by field name, with
      /// each ColorRGB shown inline.
      /// </summary>
      public override string ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.WellSelectionColorStore, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.WellSelectionColorStore, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.WellSelectionColorStore>("%+A")).Invoke(this);
      }
    }
  }
}
