/*
 * Turns plate-trait template CSV text into a list of per-well trait records, and turns well names
 * into plate positions. parseWellTraitsFromCsvString splits the text into lines and maps each
 * trimmed header to its column index with makeTraitToIndexMap. It then reads the well name from
 * each data row and hands the row to makeWellTraits. parseSupportedTraits and parseOtherTraits use
 * that same header map to build trait lists from a row's fields. parseWellFromString reads either
 * the single-letter-plus-number form or, for 1536-well plates, the regex form. Absent results are
 * F# options, which are null at run time.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.FablePoc.WebGateway.Shared;
using Trait = TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.Trait;
using CsvTraitType = TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.CsvTraitType;
using WellTraits = TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.WellTraits;

namespace TORRETO.FablePoc.WebGateway
{
    /// Module for converting CSV to trait template.
    public static partial class CsvToTraitTemplate
    {
        /// Regex for matching a 1536 plate well name.
        internal static Regex wellNameFormat1536 { get; } = new Regex("([A-Ha-h])(0?[1-9]|1[0-2])([A-Da-d])([1-4])");

        /// <summary>
        /// Wraps a C# delegate as an F# function value, so that C# lambdas and method groups can be
        /// passed where the F# converters and helpers expect FSharpFunc.
        /// </summary>
        private static FSharpFunc<T, TResult> toFunc<T, TResult>(Func<T, TResult> f) =>
            FSharpFunc<T, TResult>.FromConverter(x => f(x));

        /// Convert regexp match to 1536 Well position. No validation of input.
        internal static FSharpOption<Position> toPosition1536(Match m, int rowNamePart, int colPart)
        {
            // The sub-row letter from group 3 becomes a zero-based index, so 'C' or 'c' gives 2.
            var rowNamePart2 = char.ToLower(m.Groups[3].Value[0]) - 'a';
            // The sub-column from group 4 stays one-based: "2" gives 2. The regex limits it to 1
            // through 4.
            if (int.TryParse(m.Groups[4].Value, out var colPart2) && colPart2 > 0)
            {
                return FSharpOption<Position>.Some(makePosition1536(rowNamePart, colPart, rowNamePart2, colPart2));
            }
            // An F# None is represented as null, so callers test the result against null.
            return null;
        }

        /// Parse the row and column parts of a matched 1536 plate well name.
        internal static FSharpOption<Position> parse1536Match(Match m)
        {
            // For "B03C2" the plate row is 'B' minus 'A', which is 1, and group 2 holds "03".
            var rowPart = char.ToUpper(m.Groups[1].Value[0]) - 'A';
            // Group 2 can only match 1 to 12, so the parse and the positive check pass for any
            // regex match. colPart is handed on one-based, which is 3 in the "B03C2" example.
            if (int.TryParse(m.Groups[2].Value, out var colPart) && colPart > 0)
            {
                return toPosition1536(m, rowPart, colPart);
            }
            return null;
        }

        /// Parse a well name.
        /// Valid 384 values: A1, B2, P24;
        public static FSharpOption<Position> parseWellFromString(WellCount wellCount, string well)
        {
            // Plates of 1536 wells use the two-level name. Every other well count falls through to
            // the letter-plus-number form.
            if (wellCount.IsW1536)
            {
                // The pattern has no anchors, so a valid name anywhere inside the string, such as
                // "xB03C2y", still matches.
                var m = wellNameFormat1536.Match(well);
                return m.Success ? parse1536Match(m) : null;
            }

            // The row is the first character and the column is the rest. An empty string throws
            // here, before any parsing.
            var rowNamePart = well[0];
            var colNamePart = well.Substring(1);
            if (int.TryParse(colNamePart, out var n) && n > 0)
            {
                var columnDataPart = n;
                var rn = char.ToUpper(rowNamePart) - 'A';
                // Both parts become zero-based: "P24" gives row 15 and column 23. "A0" or "Ax"
                // fail the column check and return None.
                return FSharpOption<Position>.Some(new Position(rn, columnDataPart - 1));
            }
            return null;
        }

        /// Functions below will parse from a CSV file to list of well trait mappings.
        internal static partial class CsvParsing
        {
            /// Convert the trimmed value of a field, unless it is blank.
            internal static FSharpOption<T> convertField<T>(string[] fields, FSharpFunc<string, FSharpOption<T>> convFunc, int traitIndex)
            {
                // traitIndex comes from the header map, so a row with fewer fields than the header
                // throws IndexOutOfRangeException here.
                var value = fields[traitIndex];
                if (string.IsNullOrWhiteSpace(value))
                {
                    return null;
                }
                // Only trimmed, non-blank text reaches the converter, and the converter can still
                // return None.
                return convFunc.Invoke(value.Trim());
            }

            /// Attempt to parse a double, given various inputs.
            internal static FSharpOption<double> tryParseDouble(string value)
            {
                // The invariant culture reads the decimal point whatever the machine's settings, as
                // the template CSV is written.
                if (double.TryParse(value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out var x))
                {
                    // NumberStyles.Float also accepts a sign, an exponent and surrounding spaces,
                    // so " -1.5e2 " gives -150.
                    return FSharpOption<double>.Some(x);
                }
                return null;
            }

            /// Returns true if the string is found in the list of Strings.
            internal static bool isInList(string name, FSharpList<string> xs)
            {
                foreach (var x in xs)
                {
                    // string.Equals with two strings is an ordinal, case-sensitive comparison, so
                    // a material name must match exactly.
                    if (string.Equals(name, x))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// Parse well traits, given fields.
            internal static FSharpList<Trait> parseSupportedTraits(FSharpMap<CsvTraitType, int> traitToIndex, string[] fields)
            {
                // These three converters turn a trimmed field into an option of double, string or
                // bool. The string one never fails.
                var parseDouble = toFunc<string, FSharpOption<double>>(tryParseDouble);
                var keepString = toFunc<string, FSharpOption<string>>(FSharpOption<string>.Some);
                var parseBool = toFunc<string, FSharpOption<bool>>(s =>
                {
                    var s2 = s.ToLower();
                    // Any non-blank value gives a result: "Yes", "TRUE" and "1" give true, and any
                    // other text, such as "no" or "0", gives false.
                    return FSharpOption<bool>.Some(string.Equals(s2, "true") || string.Equals(s2, "1") || string.Equals(s2, "yes"));
                });

                // The three helpers close over the header map and this row's fields, so each table
                // entry below only names a column and the trait constructor it feeds.
                Func<CsvTraitType, Func<double, Trait>, FSharpOption<Trait>> applyDouble =
                    (traitType, applyFunc) => fetchAndConv<double>(traitToIndex, fields, parseDouble, traitType, toFunc(applyFunc));
                Func<CsvTraitType, Func<string, Trait>, FSharpOption<Trait>> applyString =
                    (traitType, applyFunc) => fetchAndConv<string>(traitToIndex, fields, keepString, traitType, toFunc(applyFunc));
                Func<CsvTraitType, Func<bool, Trait>, FSharpOption<Trait>> applyBool =
                    (traitType, applyFunc) => fetchAndConv<bool>(traitToIndex, fields, parseBool, traitType, toFunc(applyFunc));

                // The real refractive index is read before the material, because the material
                // decision below depends on whether it is present.
                var realRi = fetchTraitData<double>(traitToIndex, fields, parseDouble, CsvTraitType.ParticleCoreRealRI);

                // Extra steps need to be taken for material, since there is actually an Other type it could represent.
                var materialField = fetchTraitData<string>(traitToIndex, fields, keepString, CsvTraitType.Material);
                FSharpOption<string> materialString = null;
                if (materialField != null)
                {
                    var materialNames = ListModule.OfArray(new[]
                    {
                        ParticleMaterial.Protein.Name,
                        ParticleMaterial.Gold.Name,
                        ParticleMaterial.Polystyrene.Name,
                        ParticleMaterial.Lipid.Name,
                        ParticleMaterial.DnaRna.Name,
                        ParticleMaterial.ExtracellularVesicle.Name,
                        ParticleMaterial.AAV.Name,
                    });
                    var m = materialField.Value;
                    // A listed name is kept as written. An unlisted name such as "Silica" becomes
                    // "Other" only if a real RI value exists. Otherwise no material trait is
                    // produced.
                    if (isInList(m, materialNames))
                    {
                        // always fine
                        materialString = materialField;
                    }
                    else if (realRi != null && m.Trim().Length > 0)
                    {
                        // if RI is used and string isn't empty, then an OTHER
                        materialString = FSharpOption<string>.Some("Other");
                    }
                }

                // Each entry is an option. Missing or unparsable columns yield null and drop out,
                // and the remaining traits keep this array's order.
                var traits = new[]
                {
                    applyString(CsvTraitType.Sample, Trait.NewSampleTrait),
                    applyDouble(CsvTraitType.Concentration, x => Trait.NewConcentrationTrait(x)),
                    applyDouble(CsvTraitType.DnDc, x => Trait.NewDnDcTrait(x)),
                    applyString(CsvTraitType.SolventName, Trait.NewSolventTrait),
                    applyString(CsvTraitType.UseInternalStandard, v => Trait.NewOtherTrait(CsvTraitType.UseInternalStandard.HeaderName, v)),
                    applyString(CsvTraitType.InternalStandardRh, v => Trait.NewOtherTrait(CsvTraitType.InternalStandardRh.HeaderName, v)),
                    applyString(CsvTraitType.InternalStandardRhRange, v => Trait.NewOtherTrait(CsvTraitType.InternalStandardRhRange.HeaderName, v)),
                    applyString(CsvTraitType.MwRModel, v => Trait.NewOtherTrait(CsvTraitType.MwRModel.HeaderName, v)),
                    applyDouble(CsvTraitType.A2, x => Trait.NewA2Trait(x)),
                    applyBool(CsvTraitType.ParticleConcentrationCalculation, Trait.NewPcCalculationTrait),
                    applyString(CsvTraitType.ParticleShape, Trait.NewParticleShapeTrait),
                    materialString != null ? FSharpOption<Trait>.Some(Trait.NewMaterialNameTrait(materialString.Value)) : null,
                    realRi != null ? FSharpOption<Trait>.Some(Trait.NewRealRiTrait(realRi.Value)) : null,
                    applyDouble(CsvTraitType.ParticleCoreImaginaryRI, Trait.NewImaginaryRiTrait),
                    applyString(CsvTraitType.ConformationModelForSLS, v => Trait.NewOtherTrait(CsvTraitType.ConformationModelForSLS.HeaderName, v)),
                };

                // Filtering out nulls and then taking Value unwraps the options that hold a trait.
                return ListModule.OfSeq(traits.Where(t => t != null).Select(t => t.Value));
            }

            /// Parse any "OTHER" traits.
            internal static FSharpList<Trait> parseOtherTraits(FSharpMap<CsvTraitType, int> traitToIndex, string[] fields)
            {
                var keepString = toFunc<string, FSharpOption<string>>(FSharpOption<string>.Some);
                Func<CsvTraitType, Func<string, Trait>, FSharpOption<Trait>> fetchNConvString =
                    (traitType, applyFunc) => fetchAndConv<string>(traitToIndex, fields, keepString, traitType, toFunc(applyFunc));

                // F# maps enumerate in key order, so the Other traits come out in that order and
                // not in the column order of the CSV. Only header keys of the Other case are used.
                var traits = MapModule.ToList(traitToIndex)
                    .Select(entry => entry.Item1)
                    .Where(traitType => traitType.IsOther)
                    .Select(traitType =>
                    {
                        // The Other case carries the header text, which becomes the trait's name
                        // alongside the cell value.
                        var headerName = ((CsvTraitType.Other)traitType).Item;
                        return fetchNConvString(traitType, value => Trait.NewOtherTrait(headerName, value));
                    })
                    .Where(t => t != null) // flatten option
                    .Select(t => t.Value);

                return ListModule.OfSeq(traits);
            }

            /// Parse header.
            internal static FSharpMap<CsvTraitType, int> makeTraitToIndexMap(string[] headers)
            {
                // Trimming lets " Sample" match, and also strips a trailing carriage return from
                // the header line of a CRLF file.
                var trimmedHeaders = headers.Select(header => header.Trim()).ToArray();
                // Map.ofArray adds entries in sequence, so if two headers map to the same trait
                // type, the later column's index wins.
                return MapModule.OfArray(
                    trimmedHeaders
                        .Select((header, i) => Tuple.Create(CsvTraitType.FromString(header), i))
                        .ToArray());
            }

            /// Convert a CSV to a list of well trait templates.
            internal static FSharpList<WellTraits> parseWellTraitsFromCsvString(WellCount wellCount, string csv)
            {
                if (string.IsNullOrWhiteSpace(csv))
                {
                    return FSharpList<WellTraits>.Empty;
                }

                // Lines are split on '\n' only, and exactly empty lines are dropped, so blank
                // lines between rows are skipped.
                var lines = csv.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // The first remaining line is the header. Fields are split on every comma, with no
                // handling of quoted values.
                var headerLine = lines[0].Split(',');
                var traitToIndexMap = makeTraitToIndexMap(headerLine);
                // now we have string array of lines, and map of trait to index into this array

                var keepString = toFunc<string, FSharpOption<string>>(FSharpOption<string>.Some);
                var wellTraits = lines
                    .Skip(1)
                    .Select(line =>
                    {
                        // Each data row is split the same way as the header, so field positions
                        // line up with the indices in the map.
                        var fields = line.Split(',');
                        var wellName = fetchTraitData<string>(traitToIndexMap, fields, keepString, CsvTraitType.Well);
                        // Rows without a readable well name are skipped instead of causing an
                        // error.
                        if (wellName == null)
                        {
                            return null;
                        }
                        return makeWellTraits(wellCount, traitToIndexMap, fields, wellName.Value);
                    })
                    .Where(t => t != null)
                    .Select(t => t.Value);

                // Rows for which makeWellTraits returned None are also left out, so the list can
                // be shorter than the number of data lines.
                return ListModule.OfSeq(wellTraits);
            }
        }
    }
}
