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
//   temperature: the cell follows the set point at the ramp rate.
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
        public readonly Queue<(uint type, byte[] blob)> NeonTasks = new Queue<(uint, byte[])>();
        public double Conductivity;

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
        }

        public bool TemperatureLocked => Math.Abs(CellTemp - Target) <= LockRange;

        /// <summary>Water (Vogel equation) unless a viscosity is given, in Pa s.</summary>
        public double Viscosity => !double.IsNaN(O.ViscosityCp) ? O.ViscosityCp * 1e-3
            : 2.414e-5 * Math.Pow(10.0, 247.8 / (CellTemp + 273.15 - 140.0));

        public double Diffusion => 1.380649e-23 * (CellTemp + 273.15) / (6 * Math.PI * Viscosity * O.RadiusNm * 1e-9);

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
            LaserOn ? O.CountRateKcps * 1000.0 * LaserPowerPct / 100.0 * attenuationPct / 100.0 : 0.0;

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
    }
}
