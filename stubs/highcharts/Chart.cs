// Stand-in for the Highcharts export server (a chart renderer, not rebuilt), written from the calls
// of part 006: draws the posted chart options (title, subtitle-less axes with their titles, min/max
// and linear or logarithmic type, the series' data as lines, scatter marks or columns, a legend) as
// a PNG (own encoder over ZLibStream, 5x7 bitmap font) or as an SVG. Highcharts' look is only
// approximated; nothing here is a fixed picture.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace HighchartsStandIn
{
    internal readonly record struct Rgb(byte R, byte G, byte B)
    {
        public override string ToString() => $"#{R:x2}{G:x2}{B:x2}";

        internal static Rgb Parse(string s, Rgb fallback)
        {
            s = s?.Trim().ToLowerInvariant();
            if (string.IsNullOrEmpty(s)) return fallback;
            if (s.StartsWith('#') && (s.Length == 4 || s.Length == 7))
            {
                var hex = s.Length == 4 ? $"{s[1]}{s[1]}{s[2]}{s[2]}{s[3]}{s[3]}" : s[1..];
                if (int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int v))
                    return new Rgb((byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
            if (s.StartsWith("rgb"))
            {
                var parts = s[(s.IndexOf('(') + 1)..].TrimEnd(')').Split(',');
                if (parts.Length >= 3 && parts.Take(3).All(p => byte.TryParse(p.Trim(), out _)))
                    return new Rgb(byte.Parse(parts[0].Trim()), byte.Parse(parts[1].Trim()), byte.Parse(parts[2].Trim()));
            }
            // Only these eight colour names are known, and any other name falls back. The
            // Highcharts export server renders in a browser, which takes any CSS colour name or
            // notation.
            return s switch
            {
                "black" => new Rgb(0, 0, 0), "white" => new Rgb(255, 255, 255), "red" => new Rgb(255, 0, 0),
                "green" => new Rgb(0, 128, 0), "blue" => new Rgb(0, 0, 255), "gray" or "grey" => new Rgb(128, 128, 128),
                "orange" => new Rgb(255, 165, 0), "purple" => new Rgb(128, 0, 128),
                _ => fallback,
            };
        }
    }

    internal static class Chart
    {
        // Highcharts' default series colours, used when neither the series nor "colors" gives one.
        static readonly string[] Palette = { "#7cb5ec", "#434348", "#90ed7d", "#f7a35c", "#8085e9", "#f15c80", "#e4d354", "#2b908f", "#f45b5b", "#91e8e1" };
        static readonly Rgb Black = new(0, 0, 0), White = new(255, 255, 255), Text = new(0x33, 0x33, 0x33),
            Label = new(0x66, 0x66, 0x66), Grid = new(0xe6, 0xe6, 0xe6), AxisLine = new(0xcc, 0xd6, 0xeb);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        sealed class Series
        {
            internal string Name, Type;
            internal Rgb Color;
            internal readonly List<(double x, double y)?> Points = new();   // null: a gap in the line
        }

        sealed class Axis
        {
            internal bool Log;
            internal double Lo, Hi;   // in log10 for a logarithmic axis
            internal readonly List<(double at, string label)> Ticks = new();
            internal string Title;
            internal double Map(double v) => ((Log ? Math.Log10(v) : v) - Lo) / (Hi - Lo);
            internal bool Shows(double v) => !Log || v > 0;
        }

        internal static double? Num(JsonNode n)
        {
            if (n is not JsonValue v) return null;
            if (v.TryGetValue(out double d)) return d;
            if (v.TryGetValue(out string s) && double.TryParse(s, NumberStyles.Float, Inv, out d)) return d;
            return null;
        }

        static JsonNode Get(JsonNode n, string key) => n is JsonArray a ? Get(a.FirstOrDefault(), key) : (n as JsonObject)?[key];
        static JsonNode GetAnyCase(JsonObject o, string key) => o.FirstOrDefault(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
        static string Str(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : null;

        internal static byte[] Render(JsonObject o, bool svg, double? requestWidth, double? requestScale)
        {
            var chart = o["chart"] as JsonObject;
            double w = Math.Clamp(Num(Get(chart, "width")) ?? Num(Get(o["exporting"], "sourceWidth")) ?? requestWidth ?? 600, 100, 4000);
            double h = Math.Clamp(Num(Get(chart, "height")) ?? Num(Get(o["exporting"], "sourceHeight")) ?? 400, 80, 4000);
            double scale = Math.Clamp(requestScale ?? (requestWidth is double rw ? rw / w : 1), 0.1, 5);
            ICanvas c = svg ? new SvgCanvas(w, h, scale) : new PngCanvas(w, h, scale);

            var series = ReadSeries(o, Str(Get(chart, "type")) ?? "line");
            var points = series.SelectMany(s => s.Points).Where(p => p != null).Select(p => p.Value).ToList();
            bool columns = series.Any(s => s.Type is "column" or "bar");
            // Columns stand in slots as wide as the closest two x values; the x axis leaves half a
            // slot beside the first and the last.
            var xs = points.Select(p => p.x).Distinct().OrderBy(v => v).ToList();
            double slot = xs.Zip(xs.Skip(1), (a, b) => b - a).DefaultIfEmpty(1).Min();
            var x = MakeAxis(o["xAxis"], points.Select(p => p.x).Concat(columns && xs.Count > 0 ? new[] { xs[0] - slot / 2, xs[^1] + slot / 2 } : Array.Empty<double>()), false);
            var y = MakeAxis(o["yAxis"], points.Select(p => p.y).Concat(columns ? new[] { 0.0 } : Array.Empty<double>()), true);
            // Highcharts prints "Chart title" when the options give no title text, but this stub
            // draws no title then.
            string title = Str(Get(o["title"], "text"));
            bool legend = series.Count > 0 && Get(o["legend"], "enabled")?.ToString() != "false";

            // Layout in chart units; one font unit is a 5x7 glyph on a 6-unit advance.
            double plotW0 = w - 40;
            var legendRows = new List<List<Series>> { new() };
            double rowWidth = 0;
            foreach (var s in legend ? series : new List<Series>())
            {
                double itemWidth = 32 + TextWidth(s.Name, 1);
                if (rowWidth > 0 && rowWidth + itemWidth > plotW0) { legendRows.Add(new()); rowWidth = 0; }
                legendRows[^1].Add(s);
                rowWidth += itemWidth;
            }
            double top = 14 + (title != null ? 26 : 0);
            double legendHeight = legend ? legendRows.Count * 14 + 6 : 0;
            double bottom = 6 + 4 + 7 + (x.Title != null ? 17 : 0) + legendHeight + 10;
            double yLabelWidth = y.Ticks.Select(t => TextWidth(t.label, 1)).DefaultIfEmpty(0).Max();
            double left = 10 + (y.Title != null ? 15 : 0) + yLabelWidth + 8;
            double right = Math.Max(20, x.Ticks.Count > 0 ? TextWidth(x.Ticks[^1].label, 1) / 2 + 6 : 0);
            double pw = Math.Max(20, w - left - right), ph = Math.Max(20, h - top - bottom);
            double PX(double v) => left + x.Map(v) * pw;
            double PY(double v) => top + ph - y.Map(v) * ph;

            c.Rect(0, 0, w, h, Rgb.Parse(Str(Get(chart, "backgroundColor")), White));
            if (title != null) c.Text(w / 2, 12, title, 2, Text, 1);
            foreach (var (at, label) in y.Ticks)
            {
                c.Line(left, PY(at), left + pw, PY(at), Grid, 1);
                c.Text(left - 6, PY(at) - 3.5, label, 1, Label, 2);
            }
            c.Line(left, top + ph, left + pw, top + ph, AxisLine, 1);
            foreach (var (at, label) in x.Ticks)
            {
                c.Line(PX(at), top + ph, PX(at), top + ph + 6, AxisLine, 1);
                c.Text(PX(at), top + ph + 10, label, 1, Label, 1);
            }
            if (x.Title != null) c.Text(left + pw / 2, top + ph + 27, x.Title, 1, Label, 1);
            if (y.Title != null) c.Text(10, top + ph / 2, y.Title, 1, Label, 1, vertical: true);

            int columnCount = Math.Max(1, series.Count(s => s.Type is "column" or "bar")), column = 0;
            double group = 0.8 * (x.Log ? pw / Math.Max(1, xs.Count) : pw * slot / (x.Hi - x.Lo));
            for (int si = 0; si < series.Count; si++)
            {
                var s = series[si];
                var shown = s.Points.Select(p => p is (double px, double py) && x.Shows(px) && y.Shows(py) ? ((double, double)?)(PX(px), PY(py)) : null).ToList();
                // Highcharts draws "bar" as horizontal bars with the axes swapped. This stub draws
                // it upright, exactly like "column".
                if (s.Type is "column" or "bar")
                {
                    double barWidth = Math.Max(1, group / columnCount);
                    double zero = PY(y.Log ? Math.Pow(10, y.Lo) : Math.Clamp(0, Math.Min(y.Lo, y.Hi), Math.Max(y.Lo, y.Hi)));
                    foreach (var p in shown.Where(p => p != null))
                    {
                        var (bx, by) = p.Value;
                        double x0 = Math.Max(left, bx - group / 2 + column * barWidth), x1 = Math.Min(left + pw, bx - group / 2 + (column + 1) * barWidth);
                        double y0 = Math.Max(top, Math.Min(by, zero)), y1 = Math.Min(top + ph, Math.Max(by, zero));
                        if (x1 > x0 && y1 > y0) c.Rect(x0, y0, x1 - x0, y1 - y0, s.Color);
                    }
                    column++;
                }
                else if (s.Type == "scatter")
                {
                    foreach (var (mx, my) in shown.Where(p => p != null).Select(p => p.Value).Where(p => p.Item1 >= left && p.Item1 <= left + pw && p.Item2 >= top && p.Item2 <= top + ph))
                        c.Rect(mx - 2, my - 2, 4, 4, s.Color);
                }
                else
                {
                    for (int i = 1; i < shown.Count; i++)
                    {
                        if (shown[i - 1] is not (double x1, double y1) || shown[i] is not (double x2, double y2)) continue;
                        if (Clip(ref x1, ref y1, ref x2, ref y2, left, top, left + pw, top + ph)) c.Line(x1, y1, x2, y2, s.Color, 2);
                    }
                    if (s.Points.Count(p => p != null) == 1 && shown.FirstOrDefault(p => p != null) is (double sx, double sy))
                        c.Rect(sx - 2, sy - 2, 4, 4, s.Color);
                }
            }

            double ly = h - 10 - legendHeight + 6;
            foreach (var row in legend ? legendRows : new List<List<Series>>())
            {
                double rw2 = row.Sum(s => 32 + TextWidth(s.Name, 1)) - 12;
                double lx = (w - rw2) / 2;
                foreach (var s in row)
                {
                    c.Line(lx, ly + 3.5, lx + 12, ly + 3.5, s.Color, 2);
                    c.Text(lx + 16, ly, s.Name, 1, Text, 0);
                    lx += 32 + TextWidth(s.Name, 1);
                }
                ly += 14;
            }
            return c.Finish();
        }

        static List<Series> ReadSeries(JsonObject o, string defaultType)
        {
            var colors = (o["colors"] as JsonArray)?.Select(n => Str(n)).Where(n => n != null).ToArray() is { Length: > 0 } cs ? cs : Palette;
            var result = new List<Series>();
            if (o["series"] is not JsonArray all) return result;
            for (int i = 0; i < all.Count; i++)
            {
                // Highcharts keeps a series with visible false in the legend, greyed out. This
                // stub leaves it out of both the plot and the legend.
                if (all[i] is not JsonObject so || so["visible"]?.ToString() == "false") continue;
                var s = new Series
                {
                    Name = Str(so["name"]) ?? $"Series {i + 1}",
                    Type = (Str(so["type"]) ?? defaultType).ToLowerInvariant(),
                    Color = Rgb.Parse(Str(so["color"]), Rgb.Parse(colors[i % colors.Length], Black)),
                };
                double start = Num(so["pointStart"]) ?? 0, step = Num(so["pointInterval"]) ?? 1;
                var data = so["data"] as JsonArray ?? new JsonArray();
                for (int k = 0; k < data.Count; k++)
                {
                    double? px = start + k * step, py = null;
                    if (data[k] is JsonArray pair) { if (pair.Count >= 2) { px = Num(pair[0]); py = Num(pair[1]); } else if (pair.Count == 1) py = Num(pair[0]); }
                    else if (data[k] is JsonObject point) { px = Num(GetAnyCase(point, "x")) ?? px; py = Num(GetAnyCase(point, "y")); }
                    else py = Num(data[k]);
                    s.Points.Add(px is double vx && py is double vy && double.IsFinite(vx) && double.IsFinite(vy) ? (vx, vy) : null);
                }
                result.Add(s);
            }
            return result;
        }

        /// <summary>
        /// The axis range is the data's (or the options' min/max), widened to whole ticks on the
        /// y axis as Highcharts does; ticks are 1, 2, 5 times a power of ten, or decades on a
        /// logarithmic axis (with 2 and 5 between them when the range is short).
        /// </summary>
        static Axis MakeAxis(JsonNode options, IEnumerable<double> values, bool toTicks)
        {
            var axis = new Axis { Log = Str(Get(options, "type")) == "logarithmic", Title = Str(Get(Get(options, "title"), "text")) };
            // On a logarithmic axis Highcharts raises its error 10 for zero or negative values.
            // This stub silently drops those values from the range, and Shows keeps them off the
            // plot.
            var vs = values.Where(axis.Shows).ToList();
            double? min = Num(Get(options, "min")), max = Num(Get(options, "max"));
            if (axis.Log)
            {
                double lo = Math.Log10(min is > 0 ? min.Value : vs.Count > 0 ? vs.Min() : 1);
                double hi = Math.Log10(max is > 0 ? max.Value : vs.Count > 0 ? vs.Max() : 10);
                if (hi - lo < 1e-9) { lo -= 0.5; hi += 0.5; }
                if (min is not > 0) lo = Math.Floor(lo + 1e-9);
                if (max is not > 0) hi = Math.Ceiling(hi - 1e-9);
                axis.Lo = lo; axis.Hi = hi;
                for (int e = (int)Math.Floor(lo); e <= (int)Math.Ceiling(hi); e++)
                    foreach (int m in hi - lo <= 2 ? new[] { 1, 2, 5 } : new[] { 1 })
                    {
                        double v = m * Math.Pow(10, e), lv = Math.Log10(v);
                        if (lv >= lo - 1e-9 && lv <= hi + 1e-9)
                            axis.Ticks.Add((v, v >= 1e-4 && v < 1e6 ? v.ToString("0.####", Inv) : v.ToString("0E+0", Inv)));
                    }
                return axis;
            }
            double a = min ?? (vs.Count > 0 ? vs.Min() : 0), b = max ?? (vs.Count > 0 ? vs.Max() : 1);
            if (b - a <= Math.Abs(a) * 1e-12) { double pad = a == 0 ? 1 : Math.Abs(a) * 0.1; a -= pad; b += pad; }
            double step = Nice((b - a) / 5);
            if (toTicks && min == null) a = Math.Floor(a / step + 1e-9) * step;
            if (toTicks && max == null) b = Math.Ceiling(b / step - 1e-9) * step;
            axis.Lo = a; axis.Hi = b;
            int decimals = Math.Max(0, (int)Math.Ceiling(-Math.Log10(step) - 1e-9));
            for (double t = Math.Ceiling(a / step - 1e-9) * step; t <= b + step * 1e-9; t += step)
            {
                double v = Math.Abs(t) < step * 1e-9 ? 0 : t;
                axis.Ticks.Add((v, Math.Max(Math.Abs(v), step) >= 1e6 || step < 1e-4 ? v.ToString("0.##E+0", Inv) : v.ToString("F" + decimals, Inv)));
            }
            return axis;
        }

        static double Nice(double x)
        {
            double p = Math.Pow(10, Math.Floor(Math.Log10(x))), f = x / p;
            return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * p;
        }

        // Liang-Barsky: cuts the segment to the plot rectangle; false when nothing of it is inside.
        static bool Clip(ref double x1, ref double y1, ref double x2, ref double y2, double l, double t, double r, double b)
        {
            double t0 = 0, t1 = 1, dx = x2 - x1, dy = y2 - y1;
            foreach (var (p, q) in new[] { (-dx, x1 - l), (dx, r - x1), (-dy, y1 - t), (dy, b - y1) })
            {
                if (p == 0) { if (q < 0) return false; continue; }
                double u = q / p;
                if (p < 0) { if (u > t1) return false; t0 = Math.Max(t0, u); }
                else { if (u < t0) return false; t1 = Math.Min(t1, u); }
            }
            (x1, y1, x2, y2) = (x1 + t0 * dx, y1 + t0 * dy, x1 + t1 * dx, y1 + t1 * dy);
            return true;
        }

        internal static double TextWidth(string s, int size) => Math.Max(0, s.Length * 6 - 1) * size;
    }

    interface ICanvas
    {
        void Rect(double x, double y, double w, double h, Rgb c);
        void Line(double x1, double y1, double x2, double y2, Rgb c, double width);
        /// <summary>Horizontal: x is the anchor (0 start, 1 middle, 2 end), y the top. Vertical (reads upwards):
        /// x is the left side, y the anchor.</summary>
        void Text(double x, double y, string s, int size, Rgb c, int anchor, bool vertical = false);
        byte[] Finish();
    }

    sealed class SvgCanvas : ICanvas
    {
        readonly StringBuilder sb = new();
        static string F(double v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        static string Escape(string s) => s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        internal SvgCanvas(double w, double h, double scale) =>
            sb.Append($"<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{F(w * scale)}\" height=\"{F(h * scale)}\" viewBox=\"0 0 {F(w)} {F(h)}\">\n");

        public void Rect(double x, double y, double w, double h, Rgb c) =>
            sb.Append($"<rect x=\"{F(x)}\" y=\"{F(y)}\" width=\"{F(w)}\" height=\"{F(h)}\" fill=\"{c}\"/>\n");

        public void Line(double x1, double y1, double x2, double y2, Rgb c, double width) =>
            sb.Append($"<line x1=\"{F(x1)}\" y1=\"{F(y1)}\" x2=\"{F(x2)}\" y2=\"{F(y2)}\" stroke=\"{c}\" stroke-width=\"{F(width)}\" stroke-linecap=\"round\"/>\n");

        public void Text(double x, double y, string s, int size, Rgb c, int anchor, bool vertical = false)
        {
            string a = anchor == 0 ? "start" : anchor == 1 ? "middle" : "end";
            double bx = vertical ? x + 7 * size : x, by = vertical ? y : y + 7 * size;
            string rotate = vertical ? $" transform=\"rotate(-90 {F(bx)} {F(by)})\"" : "";
            sb.Append($"<text x=\"{F(bx)}\" y=\"{F(by)}\" font-family=\"monospace\" font-size=\"{10 * size}\" fill=\"{c}\" text-anchor=\"{a}\"{rotate}>{Escape(s)}</text>\n");
        }

        public byte[] Finish() => Encoding.UTF8.GetBytes(sb.Append("</svg>\n").ToString());
    }

    sealed class PngCanvas : ICanvas
    {
        readonly int width, height;
        readonly double scale;
        readonly byte[] rgb;

        internal PngCanvas(double w, double h, double s)
        {
            scale = s;
            width = Math.Max(1, (int)Math.Round(w * s));
            height = Math.Max(1, (int)Math.Round(h * s));
            rgb = new byte[width * height * 3];
        }

        int P(double v) => (int)Math.Round(v * scale);

        void Fill(int x0, int y0, int x1, int y1, Rgb c)
        {
            for (int py = Math.Max(0, y0); py < Math.Min(height, y1); py++)
                for (int px = Math.Max(0, x0); px < Math.Min(width, x1); px++)
                {
                    int i = (py * width + px) * 3;
                    rgb[i] = c.R; rgb[i + 1] = c.G; rgb[i + 2] = c.B;
                }
        }

        public void Rect(double x, double y, double w, double h, Rgb c) => Fill(P(x), P(y), P(x + w), P(y + h), c);

        public void Line(double x1, double y1, double x2, double y2, Rgb c, double w)
        {
            int t = Math.Max(1, P(w)), ax = P(x1), ay = P(y1), bx = P(x2), by = P(y2);
            int dx = Math.Abs(bx - ax), dy = -Math.Abs(by - ay), sx = ax < bx ? 1 : -1, sy = ay < by ? 1 : -1, err = dx + dy;
            while (true)
            {
                Fill(ax - t / 2, ay - t / 2, ax - t / 2 + t, ay - t / 2 + t, c);
                if (ax == bx && ay == by) break;
                int e2 = 2 * err;
                if (e2 >= dy) { err += dy; ax += sx; }
                if (e2 <= dx) { err += dx; ay += sy; }
            }
        }

        public void Text(double x, double y, string s, int size, Rgb c, int anchor, bool vertical = false)
        {
            int p = Math.Max(1, P(size)), length = Math.Max(0, s.Length * 6 - 1) * p;
            int start = (vertical ? P(y) + length * anchor / 2 : P(x) - length * anchor / 2);
            for (int i = 0; i < s.Length; i++)
            {
                // Characters that the 5x7 font lacks print as '?' in the PNG, while the export
                // server renders text with real fonts.
                string glyph = Font.Glyph(s[i]);
                for (int row = 0; row < 7; row++)
                    for (int col = 0; col < 5; col++)
                    {
                        if (glyph[row * 6 + col] != '#') continue;
                        int along = (i * 6 + col) * p;
                        if (vertical) Fill(P(x) + row * p, start - along - p, P(x) + row * p + p, start - along, c);
                        else Fill(start + along, P(y) + row * p, start + along + p, P(y) + row * p + p, c);
                    }
            }
        }

        public byte[] Finish()
        {
            var compressed = new MemoryStream();
            using (var z = new ZLibStream(compressed, CompressionLevel.Optimal, leaveOpen: true))
                for (int row = 0; row < height; row++)
                {
                    z.WriteByte(0);   // filter: none
                    z.Write(rgb, row * width * 3, width * 3);
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;   // bit depth
            header[9] = 2;   // truecolour RGB
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", compressed.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var buffer = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buffer, data.Length);
            png.Write(buffer);
            var typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(typed);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(buffer, ~crc);
            png.Write(buffer);
        }
    }

    /// <summary>A 5x7 bitmap font for printable ASCII and a few unit signs; rows top to bottom.</summary>
    static class Font
    {
        internal static string Glyph(char ch)
        {
            if (ch == 'μ') ch = 'µ';
            if (ch is '–' or '—' or '−') ch = '-';
            if (ch >= ' ' && ch <= '~') return Ascii[ch - ' '];
            return ch switch
            {
                'µ' => "..... ..... #...# #...# #..## ###.# #....",
                '°' => ".##.. #..#. .##.. ..... ..... ..... .....",
                '²' => ".##.. ...#. ..#.. .###. ..... ..... .....",
                '·' => "..... ..... ..... ..#.. ..... ..... .....",
                _ => Ascii['?' - ' '],
            };
        }

        static readonly string[] Ascii =
        {
            "..... ..... ..... ..... ..... ..... .....", // space
            "..#.. ..#.. ..#.. ..#.. ..#.. ..... ..#..", // !
            ".#.#. .#.#. ..... ..... ..... ..... .....", // "
            ".#.#. .#.#. ##### .#.#. ##### .#.#. .#.#.", // #
            "..#.. .#### #.#.. .###. ..#.# ####. ..#..", // $
            "##... ##..# ...#. ..#.. .#... #..## ...##", // %
            ".##.. #..#. #.#.. .#... #.#.# #..#. .##.#", // &
            "..#.. ..#.. ..... ..... ..... ..... .....", // '
            "...#. ..#.. .#... .#... .#... ..#.. ...#.", // (
            ".#... ..#.. ...#. ...#. ...#. ..#.. .#...", // )
            "..... ..#.. #.#.# .###. #.#.# ..#.. .....", // *
            "..... ..#.. ..#.. ##### ..#.. ..#.. .....", // +
            "..... ..... ..... ..... .##.. ..#.. .#...", // ,
            "..... ..... ..... ##### ..... ..... .....", // -
            "..... ..... ..... ..... ..... .##.. .##..", // .
            "..... ....# ...#. ..#.. .#... #.... .....", // /
            ".###. #...# #..## #.#.# ##..# #...# .###.", // 0
            "..#.. .##.. ..#.. ..#.. ..#.. ..#.. .###.", // 1
            ".###. #...# ....# ...#. ..#.. .#... #####", // 2
            "##### ...#. ..#.. ...#. ....# #...# .###.", // 3
            "...#. ..##. .#.#. #..#. ##### ...#. ...#.", // 4
            "##### #.... ####. ....# ....# #...# .###.", // 5
            "..##. .#... #.... ####. #...# #...# .###.", // 6
            "##### ....# ...#. ..#.. .#... .#... .#...", // 7
            ".###. #...# #...# .###. #...# #...# .###.", // 8
            ".###. #...# #...# .#### ....# ...#. .##..", // 9
            "..... .##.. .##.. ..... .##.. .##.. .....", // :
            "..... .##.. .##.. ..... .##.. ..#.. .#...", // ;
            "...#. ..#.. .#... #.... .#... ..#.. ...#.", // <
            "..... ..... ##### ..... ##### ..... .....", // =
            ".#... ..#.. ...#. ....# ...#. ..#.. .#...", // >
            ".###. #...# ....# ...#. ..#.. ..... ..#..", // ?
            ".###. #...# ....# .##.# #.#.# #.#.# .###.", // @
            ".###. #...# #...# ##### #...# #...# #...#", // A
            "####. #...# #...# ####. #...# #...# ####.", // B
            ".###. #...# #.... #.... #.... #...# .###.", // C
            "###.. #..#. #...# #...# #...# #..#. ###..", // D
            "##### #.... #.... ####. #.... #.... #####", // E
            "##### #.... #.... ####. #.... #.... #....", // F
            ".###. #...# #.... #.### #...# #...# .####", // G
            "#...# #...# #...# ##### #...# #...# #...#", // H
            ".###. ..#.. ..#.. ..#.. ..#.. ..#.. .###.", // I
            "..### ...#. ...#. ...#. ...#. #..#. .##..", // J
            "#...# #..#. #.#.. ##... #.#.. #..#. #...#", // K
            "#.... #.... #.... #.... #.... #.... #####", // L
            "#...# ##.## #.#.# #.#.# #...# #...# #...#", // M
            "#...# #...# ##..# #.#.# #..## #...# #...#", // N
            ".###. #...# #...# #...# #...# #...# .###.", // O
            "####. #...# #...# ####. #.... #.... #....", // P
            ".###. #...# #...# #...# #.#.# #..#. .##.#", // Q
            "####. #...# #...# ####. #.#.. #..#. #...#", // R
            ".#### #.... #.... .###. ....# ....# ####.", // S
            "##### ..#.. ..#.. ..#.. ..#.. ..#.. ..#..", // T
            "#...# #...# #...# #...# #...# #...# .###.", // U
            "#...# #...# #...# #...# #...# .#.#. ..#..", // V
            "#...# #...# #...# #.#.# #.#.# #.#.# .#.#.", // W
            "#...# #...# .#.#. ..#.. .#.#. #...# #...#", // X
            "#...# #...# .#.#. ..#.. ..#.. ..#.. ..#..", // Y
            "##### ....# ...#. ..#.. .#... #.... #####", // Z
            ".###. .#... .#... .#... .#... .#... .###.", // [
            "..... #.... .#... ..#.. ...#. ....# .....", // \
            ".###. ...#. ...#. ...#. ...#. ...#. .###.", // ]
            "..#.. .#.#. #...# ..... ..... ..... .....", // ^
            "..... ..... ..... ..... ..... ..... #####", // _
            ".#... ..#.. ..... ..... ..... ..... .....", // `
            "..... ..... .###. ....# .#### #...# .####", // a
            "#.... #.... #.##. ##..# #...# #...# ####.", // b
            "..... ..... .###. #.... #.... #...# .###.", // c
            "....# ....# .##.# #..## #...# #...# .####", // d
            "..... ..... .###. #...# ##### #.... .###.", // e
            "..##. .#..# .#... ###.. .#... .#... .#...", // f
            "..... .#### #...# #...# .#### ....# .###.", // g
            "#.... #.... #.##. ##..# #...# #...# #...#", // h
            "..#.. ..... .##.. ..#.. ..#.. ..#.. .###.", // i
            "...#. ..... ..##. ...#. ...#. #..#. .##..", // j
            "#.... #.... #..#. #.#.. ##... #.#.. #..#.", // k
            ".##.. ..#.. ..#.. ..#.. ..#.. ..#.. .###.", // l
            "..... ..... ##.#. #.#.# #.#.# #...# #...#", // m
            "..... ..... #.##. ##..# #...# #...# #...#", // n
            "..... ..... .###. #...# #...# #...# .###.", // o
            "..... ..... ####. #...# ####. #.... #....", // p
            "..... ..... .##.# #..## .#### ....# ....#", // q
            "..... ..... #.##. ##..# #.... #.... #....", // r
            "..... ..... .###. #.... .###. ....# ####.", // s
            ".#... .#... ###.. .#... .#... .#..# ..##.", // t
            "..... ..... #...# #...# #...# #..## .##.#", // u
            "..... ..... #...# #...# #...# .#.#. ..#..", // v
            "..... ..... #...# #...# #.#.# #.#.# .#.#.", // w
            "..... ..... #...# .#.#. ..#.. .#.#. #...#", // x
            "..... ..... #...# #...# .#### ....# .###.", // y
            "..... ..... ##### ...#. ..#.. .#... #####", // z
            "...#. ..#.. ..#.. .#... ..#.. ..#.. ...#.", // {
            "..#.. ..#.. ..#.. ..#.. ..#.. ..#.. ..#..", // |
            ".#... ..#.. ..#.. ...#. ..#.. ..#.. .#...", // }
            "..... ..... .#... #.#.# ...#. ..... .....", // ~
        };
    }
}
