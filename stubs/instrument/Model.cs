// Stand-in for the light-scattering instrument's control and data daemons, written from the code
// that talks to them (014 Daemon/Control, Daemon/Streaming, Daemon/DaemonActions, Instrument/Info,
// Instrument/Control; 016's collection programs; 012's ELS fit; 008's DLS fit window).
//
// This file is the device model: the instrument's settings (temperature, laser, attenuation, DLS
// angle, integration time, e-field) and a simple sample of monodisperse spheres, from which the
// readings are computed:
//   DLS: g2(tau) = 1 + beta exp(-2 D q^2 tau) + noise (baseline 1, as a correlator reports it;
//        014 trims an ACF after its last value above 1e-5), D = kT / (6 pi eta R) (Stokes-Einstein),
//        q = 4 pi n / lambda sin(theta / 2), eta of water at the cell temperature;
//   ELS: heterodyne power spectra, a Lorentzian of FWHM D q^2 / pi around the carrier
//        (|DDS1 - DDS0|), shifted by -/+ mu E n sin(yaw) cos(pitch) / lambda in the positive and
//        negative field half cycles, mu = eps0 epsr zeta / eta (Smoluchowski);
//   temperature: the cell follows the set point at the ramp rate;
//   plate reader (--plate): the stage carries the plate, the optics read the well under them;
//        each well holds the sample (--well A1=R sets its radius), and while the stage moves or
//        stands at load/eject nothing is in the beam (no count rate); the motor door opens and
//        closes in a second; the camera photographs a well as a JPEG of the well seen from above.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace InstrumentStandIn
{
    internal sealed class Options
    {
        public int Port = -1;
        public string Host = "127.0.0.1";
        public int UdpPort = 30000;
        public double RadiusNm = 50.0;
        public double ZetaMv = -30.0;
        public double CountRateKcps = 2000.0;
        public double ConductivityMsCm = 1.2;
        public double StartTemperature = 25.0;
        public double RefractiveIndex = 1.333;
        public double ViscosityCp = double.NaN; // NaN: water at the cell temperature
        public double DielectricConstant = 78.5;
        public int Seed = 1;
        public bool Atlas = false;
        public string Serial = "ZS-STANDIN-0001";
        public int CellId = 1; // "Cell ID": the cuvette inserted (014 CuvetteId.cellIdToCuvetteId)
        public bool Plate = false;
        public Dictionary<string, double> WellRadiusNm = new Dictionary<string, double>(); // "B3" -> nm
    }

    /// <summary>An ELS run started by StartMeasurement / StartNoFieldMeasurement.</summary>
    internal sealed class ElsRun
    {
        public bool NoField;
        public double Duration; // seconds per interval
        public int Count;       // number of intervals
        public double Start;    // slice time of the start
        public int Sent = -1;   // last interval whose task slice went out
    }

    internal sealed class Device
    {
        public const double Wavelength = 658.0;     // nm
        public const double NormalAngle = 90.0;     // DLS switch state 0 (and 1, external fiber)
        public const double BackscatterAngle = 163.5; // DLS switch state 2
        public const double ElsPitch = 0.0, ElsYaw = 17.0;
        public const double SpectrumHalfWidth = 500.0, SpectrumIncrement = 1.0;
        public const int AcfChannels = 200;

        public readonly object Lock = new object();
        public readonly Options O;
        public readonly Random Rng;
        public readonly double[] DelayNs;

        // Settings and state, all guarded by Lock.
        public double CellTemp, Target, RampRate = 5.0, LockRange = 0.1, TempMin = 0.0, TempMax = 120.0;
        double lastStep = double.NaN;
        public bool LaserOn = true;
        public double LaserPowerPct = 100.0;
        public double AttenuationPct = 100.0;
        public bool AutoAttenuation = true, AutoAttFailed = false;
        public double AutoAttenuatingUntil = 0.0;
        public int AAOverride = 0, DlsSwitch = 0, VaporLevel = 1;
        public double IntegrationTime = 1.0;
        public double SwitchingFrequency = 10.0, VoltageAmplitude = 2.5, CurrentAmplitude = 3.0;
        public bool ConstantCurrent = false;      // e-field: constant current (SetEFieldCurrent) or voltage
        public bool LaserConstantCurrent = false; // laser drive: switch "Constant Current Mode" (else constant power)
        public ElsRun Els;
        public double ConductivityDueAt = double.NaN;
        public double Conductivity;
        // Plate reader: well plate count, the well under the optics (row -1: load/eject), the
        // move in progress, the door (0 closed, 1 opening, 2 open, 3 closing) and the camera.
        public int WellCount = 96, Row = -1, Col = 0, CameraRow = -1, CameraCol = 0, Door = 0;
        public double MoveUntil, DoorUntil;
        public bool Moving(double now) => now < MoveUntil;

        public Device(Options o)
        {
            O = o;
            Rng = new Random(o.Seed);
            CellTemp = Target = o.StartTemperature;
            Conductivity = o.ConductivityMsCm;
            DelayNs = new double[AcfChannels];
            double ratio = Math.Pow(1e10 / 25.0, 1.0 / (AcfChannels - 1));
            for (int k = 0; k < AcfChannels; k++) DelayNs[k] = 25.0 * Math.Pow(ratio, k);
        }

        public static double Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

        /// <summary>Moves the cell temperature toward the set point at the ramp rate.</summary>
        public void Step(double now)
        {
            if (!double.IsNaN(lastStep))
            {
                double rate = RampRate > 0 ? RampRate : 10.0; // C/min
                double maxStep = rate / 60.0 * (now - lastStep);
                double d = Target - CellTemp;
                CellTemp = Math.Abs(d) <= maxStep ? Target : CellTemp + Math.Sign(d) * maxStep;
            }
            lastStep = now;
            StepDoor(now);
            // An auto attenuation that failed for want of light (the stage moving or at load/eject,
            // the laser off) runs again once light is back in the beam: a well under the optics.
            if (AutoAttenuation && AutoAttFailed && CountRateAt(100.0) > 0) DoAutoAttenuation(now);
        }

        public bool TemperatureLocked => Math.Abs(CellTemp - Target) <= LockRange;

        /// <summary>Water (Vogel equation) unless a viscosity is given, in Pa s.</summary>
        public double Viscosity => !double.IsNaN(O.ViscosityCp) ? O.ViscosityCp * 1e-3
            : 2.414e-5 * Math.Pow(10.0, 247.8 / (CellTemp + 273.15 - 140.0));

        /// <summary>The radius of the sample in the beam: the well's under the optics on a plate.</summary>
        public double RadiusNm => O.Plate && O.WellRadiusNm.TryGetValue(WellName(Row, Col), out var r) ? r : O.RadiusNm;

        public double Diffusion => 1.380649e-23 * (CellTemp + 273.15) / (6 * Math.PI * Viscosity * RadiusNm * 1e-9);

        /// <summary>A sample is in the beam, unless the plate reader's stage moves or stands at load/eject, or its door is not closed.</summary>
        public bool InBeam => !O.Plate || (Row >= 0 && !Moving(Now()) && Door == 0);

        /// <summary>A well in the instrument's notation: "B3" (96, 384); 1536: block, subwell "A1b2".</summary>
        public string WellName(int row, int col) => WellCount == 1536
            ? $"{(char)('A' + row / 4)}{col / 4 + 1}{(char)('a' + row % 4)}{col % 4 + 1}" : $"{(char)('A' + row)}{col + 1}";

        /// <summary>Parses "count:well" (MoveToWell 96:B3) into a row and column on that plate.</summary>
        public static (int count, int row, int col) ParseWell(string arg)
        {
            var p = arg.Split(':');
            int count = int.Parse(p[0], CultureInfo.InvariantCulture);
            string w = p[1];
            int i = 1;
            while (i < w.Length && char.IsDigit(w[i])) i++;
            int r = w[0] - 'A', c = int.Parse(w.Substring(1, i - 1), CultureInfo.InvariantCulture) - 1;
            if (count == 1536) { r = r * 4 + (w[i] - 'a'); c = c * 4 + int.Parse(w.Substring(i + 1), CultureInfo.InvariantCulture) - 1; }
            int rows = count == 96 ? 8 : count == 384 ? 16 : 32;
            if (r < 0 || r >= rows || c < 0 || c >= count / rows) throw new ArgumentException($"no well {w} on a {count} well plate");
            return (count, r, c);
        }

        /// <summary>
        /// Moves the stage to the well: 0.5 s and 0.1 s per well of travel, so the client sees the
        /// stage moving ("Stage Moving") and stopped at the well.
        /// </summary>
        public void MoveTo(int row, int col, double now)
        {
            MoveUntil = now + TravelTime(Row, Col, row, col);
            Row = row; Col = col;
        }

        /// <summary>Carries the well under the camera: the stage moves as in MoveTo, from the camera's well.</summary>
        public void MoveCameraTo(int row, int col, double now)
        {
            MoveUntil = now + TravelTime(CameraRow, CameraCol, row, col);
            CameraRow = row; CameraCol = col;
        }

        static double TravelTime(int fromRow, int fromCol, int row, int col) => 0.5 + 0.1 * (Math.Abs(row - Math.Max(fromRow, 0)) + Math.Abs(col - fromCol));

        /// <summary>The door goes 0 closed -> 1 opening -> 2 open, or 2 -> 3 closing -> 0, in a second.</summary>
        public void StepDoor(double now)
        {
            if ((Door == 1 || Door == 3) && now >= DoorUntil) Door = Door == 1 ? 2 : 0;
        }

        public double DlsAngle => DlsSwitch == 2 ? BackscatterAngle : NormalAngle;

        public static double Q(double n, double angleDeg) => 4 * Math.PI * n / (Wavelength * 1e-9) * Math.Sin(angleDeg * Math.PI / 360.0);

        /// <summary>
        /// Laser drive current (mA) and laser monitor (V): in constant power mode the drive follows
        /// the power and the monitor holds; in constant current mode the drive holds and the output
        /// drifts a little with the cell temperature.
        /// </summary>
        public (double drive, double monitor) LaserReadings()
        {
            if (!LaserOn) return (0.0, 0.0);
            double p = LaserPowerPct / 100;
            return LaserConstantCurrent ? (60.0 * p, 1.5 * p * (1 - 0.002 * (CellTemp - 25.0))) : (60.0 * p * (1 + 0.002 * (CellTemp - 25.0)), 1.5 * p);
        }

        /// <summary>Photon count rate at the detector, in counts per second.</summary>
        public double CountRateAt(double attenuationPct) =>
            LaserOn && InBeam ? O.CountRateKcps * 1000.0 * Math.Pow(RadiusNm / O.RadiusNm, 3) * LaserPowerPct / 100.0 * attenuationPct / 100.0 : 0.0;

        public double CountRate => CountRateAt(AttenuationPct);

        /// <summary>Picks the transmission that brings the count rate near 500 kcps.</summary>
        public void DoAutoAttenuation(double now)
        {
            double full = CountRateAt(100.0);
            AutoAttFailed = full <= 0;
            AttenuationPct = full <= 0 ? 100.0 : Math.Clamp(5e5 / full * 100.0, 0.1, 100.0);
            AutoAttenuatingUntil = now + 1.0;
        }

        double Gauss() => Math.Sqrt(-2 * Math.Log(1 - Rng.NextDouble())) * Math.Cos(2 * Math.PI * Rng.NextDouble());

        /// <summary>One integration's normalised correlation function g2 and its count rate.</summary>
        public float[] Acf(out double intensity)
        {
            double rate = CountRate;
            intensity = Math.Max(0.0, rate + Gauss() * Math.Sqrt(rate / Math.Max(IntegrationTime, 1e-3)));
            double gamma = Diffusion * Math.Pow(Q(O.RefractiveIndex, DlsAngle), 2);
            double beta = rate > 0 ? 0.85 : 0.0;
            double sigma = 0.5 / Math.Sqrt(Math.Max(rate * IntegrationTime, 1.0));
            var acf = new float[AcfChannels];
            for (int k = 0; k < AcfChannels; k++)
                acf[k] = (float)(1.0 + beta * Math.Exp(-2 * gamma * DelayNs[k] * 1e-9) + sigma * Gauss());
            return acf;
        }

        // ELS ------------------------------------------------------------------------------------

        public double CenterFrequency(Dictionary<string, string> neon) =>
            Math.Abs(Num(neon, "DDS1Frequency", 80008300) - Num(neon, "DDS0Frequency", 80000000));

        public static double Num(Dictionary<string, string> ps, string key, double dflt) =>
            ps.TryGetValue(key, out var s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : dflt;

        /// <summary>The e-field of the run, from the same quantities the ELS fit uses.</summary>
        public (double field, double volts, double amps) EField(Dictionary<string, string> neon)
        {
            if (Els == null || Els.NoField) return (0.0, 0.0, 0.0);
            double gap = Num(neon, $"Cell {O.CellId} ElectrodeGap", 0.001), area = Num(neon, $"Cell {O.CellId} CellArea", 0.001);
            double pf = Num(neon, $"Cell {O.CellId} PhaseFactor", 1.0);
            if (ConstantCurrent)
            {
                double e = CurrentAmplitude * pf / (Conductivity * area);
                return (e, e * gap / pf, CurrentAmplitude);
            }
            double field = VoltageAmplitude * pf / gap;
            return (field, VoltageAmplitude, field * Conductivity * area / pf);
        }

        public double Mobility => 8.8541878128e-12 * O.DielectricConstant * O.ZetaMv * 1e-3 / Viscosity;

        /// <summary>
        /// The blob of an ElsData task for one interval: the ElsTaskData header (six uint32 and a
        /// uint64, 32 bytes, little-endian) then the positive spectrum, the negative spectrum, the
        /// field current and the field voltage, each as doubles.
        /// </summary>
        public byte[] ElsTaskBlob(int interval, Dictionary<string, string> neon)
        {
            double center = CenterFrequency(neon);
            double start = center - SpectrumHalfWidth;
            int length = (int)(2 * SpectrumHalfWidth / SpectrumIncrement) + 1;
            var (field, volts, amps) = EField(neon);
            double qEls = Q(O.RefractiveIndex, Math.Acos(Math.Cos(ElsYaw * Math.PI / 180) * Math.Cos(ElsPitch * Math.PI / 180)) * 180 / Math.PI);
            double width = Diffusion * qEls * qEls / Math.PI;
            double shift = Mobility * field * O.RefractiveIndex * Math.Sin(ElsYaw * Math.PI / 180) * Math.Cos(ElsPitch * Math.PI / 180) / (Wavelength * 1e-9);
            double amp = Math.Max(CountRate, 1.0) / 1e5;
            double[] Spectrum(double peak)
            {
                var s = new double[length];
                for (int i = 0; i < length; i++)
                {
                    double x = (start + i * SpectrumIncrement - peak) / (width / 2);
                    s[i] = (amp / (1 + x * x) + amp * 0.01) * Math.Exp(0.1 * Gauss()); // a detector noise floor: a power spectrum stays positive (012 fits its log)
                }
                return s;
            }
            var pos = Spectrum(center - shift);
            var neg = Spectrum(center + shift);
            int perCycle = (int)Math.Round(500.0 / SwitchingFrequency);
            int points = Math.Max(1, (int)Math.Round(Els.Duration * SwitchingFrequency)) * perCycle;
            var current = new double[points];
            var voltage = new double[points];
            for (int i = 0; i < points; i++)
            {
                double sign = (i % perCycle) < perCycle / 2.0 ? 1.0 : -1.0;
                current[i] = amps * (1 + 0.002 * Gauss());
                voltage[i] = sign * volts * (1 + 0.002 * Gauss());
            }
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((uint)interval); w.Write((uint)Els.Count);
            w.Write((uint)length); w.Write((uint)length);
            w.Write((uint)points); w.Write((uint)points);
            w.Write((ulong)0);
            foreach (var a in new[] { pos, neg, current, voltage })
                foreach (var v in a) w.Write(v);
            return ms.ToArray();
        }

        // Camera ----------------------------------------------------------------------------------

        /// <summary>
        /// The camera's picture of a well from above, 128 x 128 grey: the plate around a round well
        /// whose sample looks the brighter the more it scatters (radius cubed), lit by the camera
        /// light. A baseline JPEG of 8 x 8 blocks each of one grey (the DC terms alone).
        /// </summary>
        public byte[] WellImage(int row, int col, bool light)
        {
            const int n = 16; // blocks a side
            double r = O.WellRadiusNm.TryGetValue(WellName(row, col), out var w) ? w : O.RadiusNm;
            double sample = Math.Clamp(60 + 120 * Math.Pow(r / O.RadiusNm, 3) / (1 + Math.Pow(r / O.RadiusNm, 3)), 0, 255);
            var ms = new MemoryStream();
            void Seg(int marker, params byte[] body)
            {
                ms.WriteByte(0xFF); ms.WriteByte((byte)marker);
                ms.WriteByte((byte)((body.Length + 2) >> 8)); ms.WriteByte((byte)(body.Length + 2));
                ms.Write(body, 0, body.Length);
            }
            ms.WriteByte(0xFF); ms.WriteByte(0xD8);
            var dqt = new byte[65]; dqt[1] = 8; for (int k = 2; k < 65; k++) dqt[k] = 1;
            Seg(0xDB, dqt);
            Seg(0xC0, 8, 0, n * 8, 0, n * 8, 1, 1, 0x11, 0);
            // DC: the size categories 0..8, each a 4-bit code equal to the category; AC: end of block, code "0".
            var dht = new byte[1 + 16 + 9 + 1 + 16 + 1];
            dht[0] = 0x00; dht[4] = 9; for (int k = 0; k < 9; k++) dht[17 + k] = (byte)k;
            dht[26] = 0x10; dht[27] = 1; dht[43] = 0x00;
            Seg(0xC4, dht);
            Seg(0xDA, 1, 1, 0x00, 0, 63, 0);
            int acc = 0, bits = 0, prev = 0;
            void Put(int value, int count)
            {
                for (int k = count - 1; k >= 0; k--)
                {
                    acc = acc << 1 | (value >> k & 1);
                    if (++bits == 8) { ms.WriteByte((byte)acc); if (acc == 0xFF) ms.WriteByte(0); acc = 0; bits = 0; }
                }
            }
            for (int by = 0; by < n; by++)
                for (int bx = 0; bx < n; bx++)
                {
                    double dx = bx - n / 2 + 0.5, dy = by - n / 2 + 0.5;
                    double grey = Math.Sqrt(dx * dx + dy * dy) < n * 0.4 ? sample : 200;
                    if (!light) grey *= 0.2;
                    int dc = (int)Math.Round(grey) - 128, diff = dc - prev, cat = 0;
                    prev = dc;
                    while ((Math.Abs(diff) >> cat) > 0) cat++;
                    Put(cat, 4);
                    if (cat > 0) Put(diff < 0 ? diff + (1 << cat) - 1 : diff, cat);
                    Put(0, 1);
                }
            if (bits > 0) Put((1 << (8 - bits)) - 1, 8 - bits);
            ms.WriteByte(0xFF); ms.WriteByte(0xD9);
            return ms.ToArray();
        }
    }
}
