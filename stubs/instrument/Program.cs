// Stand-in for the light-scattering instrument's control and data daemons, written from the code
// that talks to them (014 Daemon/Control, Daemon/Streaming, Daemon/DaemonActions, Instrument/Info,
// Instrument/Control, Instrument/Polling; 016's collection programs). Not the device's software.
//
// It plays a ZetaStar: the main daemon (ZetaStarNeon, type 41) on --port P and, chained through
// "Next Command Port", the Dls (5), WAR (27), OS (29) and, with --atlas, Atlas (24) daemons on
// P+1..P+4; each daemon's data stream is on P+5..P+9 ("Data Port"). All on 127.0.0.1.
// With --plate it plays a plate reader instead (014 WPRDef, InstrumentActions.SystemDefaults): the main daemon
// WPRControl (type 42: laser, attenuation), then PR (42: stage, motor door, temperature), Dls, OS
// and Camera (23: lights, camera moves, well images as task slices whose system id is the image's
// job number).
//
// Control protocol (telnet-like, text): on connect the daemon sends a greeting ending in the prompt
// "\r\n> ". Each command is one line (CR LF or LF); the answer is its text followed by "\r\n> ".
// Answers are "Key=Value" lines; errors contain "!ERR"; an unknown command answers "Command not
// found". "help" lists "name level description" (level 1: needs control, 2: needs admin).
// "LoadParameter *" loads the factory defaults (the parameters, switches and settings the instrument
// started with); "RestartInstrument code" answers, drops every connection and listens again 2 s later.
//
// Data stream (binary, little-endian, one record per slice, sent to every connected client), as
// 014's Daemon/Streaming/ByteStream/Internal/State.cs reads it: a 24-byte header of
//   double time (Unix seconds), uint64 alarm bits (bit i = alarm i of GetAlarmDescription64),
//   uint32 kind (0 data, 1 alarm, 2 task, 3 blob), uint32 payload length L, then L bytes of payload:
//   data:  L/8 slots of 8 bytes, one double per element in GetSliceDescription order
//          ("name=slots*1", index = running sum of slots); "Correlation" is last and packs its
//          channels as float32, two per slot; the Dls "Flags" element holds the ACF flag bits as
//          014's Data/Receive.cs reads them: bit 0 = an integration starts with this slice, bit 1 =
//          the integration is done (the ACF is final); each Dls slice is one whole integration (3);
//   alarm: int32 alarm id, int32 state (0/1); one goes out for each alarm that changed since the
//          last slice (the client follows alarms from these after its first data slice), and a
//          daemon raises "Parameters updated" for 1.5 s after each command that changes a setting
//          (Set.../Enable.../Allow.../Reset..., and each daemon on LoadParameter *), sent again when
//          another change comes meanwhile;
//   task:  uint32 system id, uint32 user id, uint32 task type, uint32 status, then the task blob;
//   blob:  the bytes.
//
// Instrument detection: a UDP datagram to --udp-port from this machine is answered, to its
// sender, with "127.0.0.1:P".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace InstrumentStandIn
{
    internal sealed class Session
    {
        public string ClientId = "", Name = "";
        public TcpClient Client;
        public bool Control;
        public double LockoutUntil;
    }

    internal sealed class Daemon
    {
        public string Name, Model = "ZetaStar";
        public int Type, ControlPort, DataPort, NextPort;
        public string[] Alarms = new string[0];
        public HashSet<string> Critical = new HashSet<string>(), Major = new HashSet<string>(), Minor = new HashSet<string>();
        public (string name, int slots)[] Elements;
        public Dictionary<string, string> Params = new Dictionary<string, string>();
        public Dictionary<string, int> Switches = new Dictionary<string, int>();
        public Dictionary<string, string> DefaultParams;  // the factory defaults: the parameters and
        public Dictionary<string, int> DefaultSwitches;   // switches it started with (LoadParameter)
        public Dictionary<string, (int level, string desc)> Commands = new Dictionary<string, (int, string)>(StringComparer.OrdinalIgnoreCase);
        public Func<double> Rate;
        public Func<double, Daemon, HashSet<string>> ActiveAlarms;
        public Func<double, Daemon, byte[]> Data;
        public Func<Session, string, string[], string> Specific = (s, c, a) => null;
        public double PulseUntil;
        public bool ParamsChanged;  // a setting changed since the last slice: "Parameters updated" goes out again
        public ulong? LastBits;     // alarm bits of the last slice, for the alarm slices of the changes
        public uint TaskCounter;
        public readonly Queue<(uint id, uint type, byte[] blob)> Tasks = new Queue<(uint, uint, byte[])>(); // task slices to send
        public readonly List<Session> Sessions = new List<Session>();
        public readonly List<Stream> DataClients = new List<Stream>();
    }

    internal static class Program
    {
        static Options o;
        static Device dev;
        static bool quiet;
        static readonly List<Daemon> daemons = new List<Daemon>();
        static readonly List<TcpListener> listeners = new List<TcpListener>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string Prompt = "\r\n> ";

        static string F(double v) => v.ToString("R", Inv);

        static int Main(string[] args)
        {
            o = new Options();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException($"{a} needs a value");
                    double D() => double.Parse(Next(), Inv);
                    switch (a)
                    {
                        case "--port": o.Port = int.Parse(Next(), Inv); break;
                        case "--udp-port": o.UdpPort = int.Parse(Next(), Inv); break;
                        case "--radius-nm": o.RadiusNm = D(); break;
                        case "--zeta-mv": o.ZetaMv = D(); break;
                        case "--count-rate-kcps": o.CountRateKcps = D(); break;
                        case "--conductivity": o.ConductivityMsCm = D(); break;
                        case "--temperature": o.StartTemperature = D(); break;
                        case "--refractive-index": o.RefractiveIndex = D(); break;
                        case "--viscosity-cp": o.ViscosityCp = D(); break;
                        case "--seed": o.Seed = int.Parse(Next(), Inv); break;
                        case "--serial": o.Serial = Next(); break;
                        case "--atlas": o.Atlas = true; break;
                        case "--cell-id": o.CellId = int.Parse(Next(), Inv); break;
                        case "--plate": o.Plate = true; o.Serial = "PR-STANDIN-0001"; break;
                        case "--well": { var w = Next().Split('='); o.WellRadiusNm[w[0]] = double.Parse(w[1], Inv); break; }
                        case "--quiet": quiet = true; break;
                        case "--help": case "-h": Usage(); return 0;
                        default: throw new ArgumentException($"unknown option {a}");
                    }
                }
                if (o.Port <= 0 || o.Port > 65535 - 9) throw new ArgumentException("--port P is required (P..P+9 are used)");
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.Error.WriteLine($"instrument-standin: {e.Message}");
                Usage();
                return 2;
            }

            dev = new Device(o);
            BuildDaemons();
            foreach (var d in daemons) (d.DefaultParams, d.DefaultSwitches) = (new Dictionary<string, string>(d.Params), new Dictionary<string, int>(d.Switches));
            try
            {
                ListenAll();
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine($"instrument-standin: cannot listen on {o.Host} ports {o.Port}..{o.Port + 9}: {e.Message}");
                return 1;
            }
            foreach (var d in daemons)
                new Thread(() => StreamData(d)) { IsBackground = true, Name = d.Name + "-data" }.Start();
            new Thread(Detection) { IsBackground = true, Name = "udp" }.Start();
            Console.WriteLine($"instrument-standin: {daemons[0].Model} on {o.Host}: " +
                string.Join(", ", daemons.Select(d => $"{d.Name} control {d.ControlPort} data {d.DataPort}")) +
                $"; detection UDP {o.UdpPort}; sample radius {F(o.RadiusNm)} nm, zeta {F(o.ZetaMv)} mV");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Usage() => Console.WriteLine(
            "usage: instrument-standin --port P [--udp-port U] [--radius-nm R] [--zeta-mv Z]\n" +
            "         [--count-rate-kcps C] [--conductivity S] [--temperature T] [--refractive-index N]\n" +
            "         [--viscosity-cp V] [--seed N] [--serial S] [--atlas] [--cell-id N] [--quiet]\n" +
            "         [--plate [--well A1=R]...]\n" +
            "--cell-id: the cuvette in the cell holder, as the \"Cell ID\" slice element (1 PEEK zeta cell, 2 quartz, 3 disposable, 5 dip cell).\n" +
            "--plate: a plate reader instead (stage, door, camera); --well A1=R: the sample radius (nm) in that well.\n" +
            "Serves a ZetaStar's (or plate reader's) daemons on 127.0.0.1: control ports P..P+4, data ports P+5..P+9.\n" +
            "Start the server with --maindaemonport P 127.0.0.1.");

        // Daemons ---------------------------------------------------------------------------------

        static readonly string[] CommonCommands =
        {
            "help 0 Lists the commands with their access level",
            "control 0 Takes (1) or releases (0) control",
            "reqControl 0 Requests control",
            "setAdvancedMode 0 Enables advanced mode with its code",
            "SetClientName 0 Sets the name of this client",
            "GetInstrumentInfo 0 Type, data frequency, ports and model",
            "GetConfiguration 0 All parameters as JSON",
            "GetSliceDescription 0 Layout of the data slices",
            "GetAlarmDescription 0 Alarm names and severities (32 bits)",
            "GetAlarmDescription64 0 Alarm names and severities (64 bits)",
            "GetCtrlClients 0 Connected clients with their control level",
            "GetNetConfig 0 Network configuration of an interface",
            "GetParamList 0 Names of the parameters",
            "GetSwitchList 0 Names of the switches",
            "GetSwitch 0 State of a switch",
            "SetSwitch 1 Sets a switch on (1) or off (0)",
            "GetParameter 0 Value of a parameter",
            "SetParameter 1 Sets a parameter",
            "SetLockout 0 Locks the instrument for a client for some seconds (0 releases)",
            "OverrideLockout 0 Takes the lockout from another client",
            "GetCmdHelp 0 Help on one command",
            "GetFirmwareVersion 0 Firmware version",
            "GetComputerName 0 Computer name",
            "SetDateTime 1 Sets the clock",
            "LoadParameter 1 Loads the factory defaults (*): the instrument's parameters and settings as it started",
            "RestartInstrument 1 Restarts the instrument's daemons (with the confirmation code)",
            "ConnectObserver 0 Connects the observer display",
        };

        static readonly string[] NeonCommands =
        {
            "SetTemperature 1 Sets a temperature control target: index, temperature (C), ramp rate (C/min)",
            "GetTemperature 0 Set point (C) and ramp rate of a temperature control",
            "GetTempCtrlInfo 0 Set point, ramp rate, limits and lock range of a temperature control",
            "SetLaser 1 Turns the laser on (1) or off (0)",
            "EnableLaser 1 Turns the laser on (1) or off (0)",
            "SetLaserPower 1 Sets the laser power as a fraction",
            "SetPercentLaserPower 1 Sets the laser power as a fraction",
            "GetLaserPower 0 Laser power as a fraction",
            "SetAttenuation 1 Sets the transmission as a fraction",
            "GetAttenuation 0 Transmission as a fraction",
            "EnableAutoAttenuation 1 Turns auto attenuation on (1) or off (0)",
            "DoAutoAttenuation 1 Runs one auto attenuation",
            "SetAAOverride 1 0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS",
            "GetAAOverride 0 Auto attenuation override mode",
            "GetAutoAttenuationConfig 0 Auto attenuation settings",
            "SetVaporSensitivityLevel 1 Vapor sensitivity 0 (low), 1 (medium), 2 (high)",
            "GetVaporSensitivityLevel 0 Vapor sensitivity",
            "SetDLSSwitchState 1 DLS detector: 0 normal, 1 external fiber, 2 backscatter",
            "GetDLSSwitchState 0 DLS detector in use",
            "GetELSDetectorAngles 0 Pitch and yaw of the ELS detector",
            "GetELSFrequencyInfo 0 Frequency axis of the ELS spectra",
            "GetDDSFrequency 0 Frequency of DDS 0 or 1",
            "SetEFieldSwitchingFrequency 1 Field reversal frequency (Hz)",
            "SetEFieldVoltage 1 Constant voltage amplitude (V)",
            "SetEFieldCurrent 1 Constant current amplitude (mA)",
            "StartMeasurement 1 Starts an ELS run: interval duration (s), intervals",
            "StartNoFieldMeasurement 1 Starts an ELS run without field: interval duration (s), intervals",
            "StopMeasurement 1 Stops the ELS run",
            "MeasureConductivity 1 Measures the sample conductivity",
            "EnableN2Purge 1 Turns the N2 purge on or off",
            "AllowInstrumentIdleMode 1 Allows (1) or forbids (0) idle mode",
            "ResetAutoInjectCounter 1 Resets the auto inject counter",
        };

        static readonly string[] DlsCommands =
        {
            "GetTerms 0 Delay times of the correlator channels (ns, float32, ASC85)",
            "SetIntegrationTime 1 Correlator integration time (s)",
            "GetIntegrationTime 0 Correlator integration time (s)",
            "RestartIntegration 1 Restarts the running integration",
            "GetCollectionInterval 0 Time between correlation functions (s)",
        };

        static readonly string[] AtlasCommands =
        {
            "SetValveState 1 Valve state: 0 load, 1 flush, 2 leak check, 3 pressurized",
            "GetValveState 0 Valve state",
            "SetLeakAlarm 1 Raises (1) or clears (0) the leak alarm",
        };

        static Daemon NewDaemon(string name, int type, int offset, string[] commands, string[] alarms, (string, int)[] elements, Func<double> rate)
        {
            var d = new Daemon
            {
                Name = name, Type = type, ControlPort = o.Port + offset, DataPort = o.Port + 5 + offset,
                Alarms = alarms, Elements = elements, Rate = rate,
            };
            foreach (var line in CommonCommands.Concat(commands))
            {
                var p = line.Split(' ', 3);
                d.Commands[p[0]] = (int.Parse(p[1], Inv), p[2]);
            }
            d.Params["Firmware Version"] = "1.0.0-standin";
            d.Params["Computer Name"] = "instrument-standin";
            d.Model = o.Plate ? "PlateReader" : "ZetaStar";
            d.Params["Model"] = d.Model;
            return d;
        }

        static void BuildDaemons()
        {
            if (o.Plate) { BuildPlateReader(); ChainDaemons(); return; }
            var neon = NewDaemon("ZetaStarNeon", 41, 0, NeonCommands,
                new[]
                {
                    "Start Up Check Running", "Start Up Check Error", "Laser State", "Cell Temperature Lock", "Door Open",
                    "Door Closed", "Door Opening", "Door Closing", "Door Error", "Vapor", "Auto Inject",
                    "ELS Detector Saturated", "Auto Attenuation Failed", "Enable Auto Attenuation", "Auto Attenuating",
                    "Leak", "Front Leak", "Bench Leak", "Flow Path Leak", "Laser Interlock", "Disposable Cuvette",
                    "Parameters updated", "ELS Measurement Running",
                },
                new[]
                {
                    ("Cell Temperature", 1), ("System Temperature", 1), ("Heated Line Temperature", 1), ("Dry Gas Pressure", 1),
                    ("LS Detector", 1), ("Forward Monitor", 1), ("Laser Monitor", 1), ("Fan Speed", 1), ("Laser Drive Current", 1),
                    ("ELS Detector", 1), ("ELS Detector Beat Amplitude", 1), ("Electric Field Current", 1),
                    ("Electric Field Voltage", 1), ("Interval Index", 1), ("Laser Power", 1), ("Attenuation", 1), ("Cell ID", 1),
                },
                () => 10.0);
            neon.Critical.UnionWith(new[] { "Start Up Check Error", "Leak", "Front Leak", "Bench Leak", "Flow Path Leak" });
            neon.Major.UnionWith(new[] { "Laser Interlock", "Door Error" });
            neon.Minor.UnionWith(new[] { "Vapor", "Auto Attenuation Failed", "ELS Detector Saturated" });
            foreach (var (k, v) in new[]
            {
                ("SerialNumber", o.Serial), ("Optical Bench Serial Number", "OB-" + o.Serial), ("Production Model", "ZetaStar"),
                ("Model Number", "ZetaStar"), ("DetectorAngle", "90"), ("DLS Detector Angles", "90,163.5"),
                ("LowConductivityThreshold", "0.05"), ("FanControlViewEnabled", "1"), ("FanControlEnabled", "1"),
                ("N2PressureLimit", "0.5"), ("ColdRoom", "0"), ("CollectionLockout", "0"), ("USBExportLockout", "0"),
                ("TempCtrl_0_Min", "0"), ("TempCtrl_0_Max", "120"), ("TempLockRange", "0.1"),
                ($"Cell {o.CellId} PhaseFactor", "1"), ($"Cell {o.CellId} CellArea", "0.001"), ($"Cell {o.CellId} ElectrodeGap", "0.001"),
                ("ObserverUiGateway", ""), ("LaserWavelength", F(Device.Wavelength)),
                ("DDS0Frequency", "80000000"), ("DDS1Frequency", "80008300"), ("AutoInjectCounter", "0"),
                ("InstrumentIdleModeAllowed", "1"),
            }) neon.Params[k] = v;
            neon.Switches["Laser Dither"] = 0;
            neon.Switches["Constant Current Mode"] = 0;
            neon.Switches["AlarmOutActiveLow"] = 0;
            neon.Switches["External Fiber"] = 0;
            neon.ActiveAlarms = NeonAlarms;
            neon.Data = NeonData;
            neon.Specific = (s, c, a) => NeonCommand(neon, c, a);

            var dls = DlsDaemon(1, "Intensity");

            var war = NewDaemon("WAR", 27, 2, new string[0], new[] { "Parameters updated" }, new[] { ("Heartbeat", 1) }, () => 2.0);
            war.ActiveAlarms = (now, d) => new HashSet<string>();
            war.Data = (now, d) => Slots(now);

            var os = OsDaemon(3);

            daemons.AddRange(new[] { neon, dls, war, os });
            if (o.Atlas)
            {
                var atlas = NewDaemon("Atlas", 24, 4, AtlasCommands,
                    new[] { "Load", "Flush", "Leak Check", "Pressurized", "Atlas Pressure Lock", "Leak", "Parameters updated" },
                    new[]
                    {
                        ("Pressure", 1), ("Pressure (High Resolution)", 1), ("Chassis Temperature", 1), ("Electronics Temperature", 1),
                        ("Valve Temperature", 1), ("Valve Temp Control Power", 1),
                    },
                    () => 10.0);
                foreach (var (k, v) in new[]
                {
                    ("PressurizationDuration", "30"), ("EquilibrationDuration", "10"), ("LeakCheckDuration", "30"),
                    ("PressureDropThreshold", "0.1"), ("HiResBias", "0.5"), ("AtlasIsPresent", "1"), ("ValveState", "0"),
                }) atlas.Params[k] = v;
                foreach (var n in new[] { "Flush", "Leak Check", "Pressurized" }) atlas.Switches[n] = 0; // the valve state as 014 reads it
                atlas.ActiveAlarms = AtlasAlarms;
                atlas.Data = AtlasData;
                atlas.Specific = (s, c, a) => AtlasCommand(atlas, c, a);
                daemons.Add(atlas);
            }
            ChainDaemons();
        }

        static readonly string[] PlateControlCommands =
        {
            "SetLaser", "EnableLaser", "SetLaserPower", "SetPercentLaserPower", "GetLaserPower", "SetAttenuation", "GetAttenuation",
            "EnableAutoAttenuation", "DoAutoAttenuation", "GetAutoAttenuationConfig", "AllowInstrumentIdleMode",
        };

        static readonly string[] PRCommands =
        {
            "SetTemperature 1 Sets a temperature control target: index, temperature (C), ramp rate (C/min)",
            "GetTemperature 0 Set point (C) and ramp rate of a temperature control",
            "GetTempCtrlInfo 0 Set point, ramp rate, limits and lock range of a temperature control",
            "GetWellPlateCount 0 Wells of the plate: 96, 384 or 1536",
            "SetWellPlateCount 1 Sets the wells of the plate: 96, 384 or 1536",
            "GetWellPosition 0 Row and column (zero based) of the well under the optics; row -1: load/eject",
            "GetCameraPosition 0 Row and column (zero based) of the well under the camera",
            "MoveToWell 1 Moves the stage to a well: count:well, e.g. 96:B3",
            "OpenDoor 1 Opens the door (the stage goes to load/eject)",
            "CloseDoor 1 Closes the door",
            "EnableDoorHeater 1 Turns the door heater on (1) or off (0)",
            "EnableN2Purge 1 Turns the N2 purge on or off",
        };

        static readonly string[] CameraCommands =
        {
            "MoveCameraToWell 1 Moves the camera to a well: count:well",
            "AcquireWellImage 1 Photographs a well: count:well; answers the image's job number (negative: error)",
        };

        /// <summary>The plate reader's daemons: WPRControl, PR, Dls, OS and Camera on P..P+4.</summary>
        static void BuildPlateReader()
        {
            var ctl = NewDaemon("WPRControl", 42, 0, NeonCommands.Where(c => PlateControlCommands.Contains(c.Split(' ')[0])).ToArray(),
                new[] { "Enable Auto Attenuation", "Auto Attenuation Failed", "Auto Attenuating", "Parameters updated" },
                new[] { ("LS Detector", 1), ("Laser Monitor", 1), ("Laser Drive Current", 1), ("Laser Power", 1), ("Attenuation", 1), ("N2 Pressure", 1) },
                () => 10.0);
            ctl.Minor.Add("Auto Attenuation Failed");
            foreach (var (k, v) in new[]
            {
                ("SerialNumber", o.Serial), ("Model Number", "PlateReader"), ("DetectorAngle", F(Device.NormalAngle)),
                ("CollectionLockout", "0"), ("USBExportLockout", "0"), ("LaserWavelength", F(Device.Wavelength)), ("InstrumentIdleModeAllowed", "1"),
                // Auto attenuation limits in the Dls "Linearized Intensity" unit, cps, which 016's plate auto-leveling compares with
                // them: the count rates 003's data quality rules hold for a plate reader (too low, low, high, too high).
                ("AALowerThreshold", "2000"), ("AALowerTarget", "400000"), ("AAUpperTarget", "5000000"), ("AAUpperThreshold", "20000000"),
            }) ctl.Params[k] = v;
            ctl.ActiveAlarms = (now, d) =>
            {
                var on = new HashSet<string>();
                if (dev.AutoAttenuation) on.Add("Enable Auto Attenuation");
                if (dev.AutoAttFailed) on.Add("Auto Attenuation Failed");
                if (now < dev.AutoAttenuatingUntil) on.Add("Auto Attenuating");
                return on;
            };
            ctl.Data = (now, d) =>
            {
                var (drive, monitor) = dev.LaserReadings();
                return Slots(dev.CountRate / 1e6 + Noise(1e-4), monitor, drive, dev.LaserPowerPct, 100 - dev.AttenuationPct, 2.0 + Noise(0.002));
            };
            ctl.Commands["SetAttenuation"] = (1, "Sets the attenuation as a fraction");
            ctl.Commands["GetAttenuation"] = (0, "Attenuation as a fraction");
            ctl.Specific = (s, c, a) => PlateAttenuation(c, a) ?? NeonCommand(ctl, c, a);

            var pr = NewDaemon("PR", 42, 1, PRCommands,
                new[] { "Stage Moving", "Laser", "Temp Lock", "Door Open", "Door Closed", "Door Opening", "Door Closing", "Door Error", "Parameters updated" },
                new[] { ("Temp", 1), ("N2 Pressure", 1), ("Humidity", 1) }, () => 10.0);
            pr.Major.Add("Door Error");
            foreach (var (k, v) in new[]
            {
                ("SerialNumber", o.Serial), ("ColdRoom", "0"), ("N2PressureLimit", "0.5"), ("TempCtrl_0_Min", "4"), ("TempCtrl_0_Max", "70"),
                ("TempLockRange", "0.1"), ("DoorHeater", "0"), ("N2Purge", "0"),
            }) pr.Params[k] = v;
            dev.TempMin = 4.0; dev.TempMax = 70.0;
            pr.ActiveAlarms = (now, d) =>
            {
                var on = new HashSet<string> { new[] { "Door Closed", "Door Opening", "Door Open", "Door Closing" }[dev.Door] };
                if (dev.Moving(now)) on.Add("Stage Moving");
                if (dev.LaserOn) on.Add("Laser");
                if (!dev.TemperatureLocked) on.Add("Temp Lock");
                return on;
            };
            pr.Data = (now, d) => Slots(dev.CellTemp + Noise(0.005), 2.0 + Noise(0.002), 30.0 + Noise(0.1));
            pr.Specific = (s, c, a) => PRCommand(pr, c, a) ?? NeonCommand(pr, c, a);

            var dls = DlsDaemon(2, "Linearized Intensity");

            var os = OsDaemon(3);

            var camera = NewDaemon("Camera", 23, 4, CameraCommands, new[] { "Parameters updated" }, new[] { ("Camera Temperature", 1) }, () => 4.0);
            camera.Switches["Camera Light"] = 0;
            camera.Switches["Top Light"] = 0;
            camera.ActiveAlarms = (now, d) => new HashSet<string>();
            camera.Data = (now, d) => Slots(35.0 + Noise(0.05));
            camera.Specific = (s, c, a) => CameraCommand(camera, c, a);

            daemons.AddRange(new[] { ctl, pr, dls, os, camera });
        }

        /// <summary>The Dls daemon (the correlator) at that index; intensity: the name of its intensity element.</summary>
        static Daemon DlsDaemon(int index, string intensity)
        {
            var dls = NewDaemon("Dls", 5, index, DlsCommands, new[] { "Parameters updated", "Correlator Overflow" },
                new[] { ("Integration Time", 1), (intensity, 1), ("Flags", 1), ("Correlation", Device.AcfChannels / 2) },
                () => 1.0 / dev.IntegrationTime);
            dls.Params["IntegrationTime"] = "1";
            dls.ActiveAlarms = (now, d) => new HashSet<string>();
            dls.Data = DlsData;
            dls.Specific = (s, c, a) => DlsCommand(dls, c, a);
            return dls;
        }

        /// <summary>The OS daemon at that index: CPU temperature and uptime.</summary>
        static Daemon OsDaemon(int index)
        {
            var os = NewDaemon("OS", 29, index, new string[0], new[] { "Power Button Released", "Parameters updated" },
                new[] { ("CPU Temperature", 1), ("Uptime", 1) }, () => 2.0);
            var started = Device.Now();
            os.ActiveAlarms = (now, d) => new HashSet<string>();
            os.Data = (now, d) => Slots(45.0, now - started);
            return os;
        }

        /// <summary>Each daemon names the next one's control port ("Next Command Port"); the last 0.</summary>
        static void ChainDaemons()
        {
            for (int i = 0; i < daemons.Count; i++)
                daemons[i].NextPort = i + 1 < daemons.Count ? daemons[i + 1].ControlPort : 0;
        }

        static byte[] Slots(params double[] values)
        {
            var b = new byte[values.Length * 8];
            for (int i = 0; i < values.Length; i++) BitConverter.TryWriteBytes(b.AsSpan(i * 8), values[i]);
            return b;
        }

        static double Noise(double scale) => (dev.Rng.NextDouble() - 0.5) * 2 * scale;

        static HashSet<string> NeonAlarms(double now, Daemon d)
        {
            var on = new HashSet<string> { "Door Closed" };
            if (dev.LaserOn) on.Add("Laser State");
            if (!dev.TemperatureLocked) on.Add("Cell Temperature Lock");
            if (dev.AutoAttenuation) on.Add("Enable Auto Attenuation");
            if (dev.AutoAttFailed) on.Add("Auto Attenuation Failed");
            if (now < dev.AutoAttenuatingUntil) on.Add("Auto Attenuating");
            if (dev.Els != null) on.Add("ELS Measurement Running");
            return on;
        }

        static byte[] NeonData(double now, Daemon d)
        {
            int interval = -1;
            var (field, volts, amps) = dev.EField(d.Params);
            var run = dev.Els;
            if (run != null)
            {
                int cur = (int)Math.Floor((now - run.Start) / run.Duration);
                // An interval's task follows the data slices of that interval.
                while (run.Sent < Math.Min(cur, run.Count) - 1)
                {
                    run.Sent++;
                    d.Tasks.Enqueue((++d.TaskCounter, 5u, dev.ElsTaskBlob(run.Sent, d.Params)));
                }
                if (run.Sent >= run.Count - 1) dev.Els = null;
                else interval = cur;
            }
            if (!double.IsNaN(dev.ConductivityDueAt) && now >= dev.ConductivityDueAt)
            {
                dev.ConductivityDueAt = double.NaN;
                d.Tasks.Enqueue((++d.TaskCounter, 6u, Slots(dev.Conductivity)));
            }
            double sign = Math.Sin(2 * Math.PI * dev.SwitchingFrequency * now) >= 0 ? 1.0 : -1.0;
            bool inRun = interval >= 0;
            double rate = dev.CountRate;
            var (drive, monitor) = dev.LaserReadings();
            return Slots(
                dev.CellTemp + Noise(0.005), dev.CellTemp + 1.5 + Noise(0.01), 35.0 + Noise(0.01), 2.0 + Noise(0.002),
                rate / 1e6 + Noise(1e-4), dev.LaserOn ? 2.0 * dev.LaserPowerPct / 100 : 0.0, monitor,
                3000.0 + Noise(10), drive,
                rate * 0.1, rate * 0.01, inRun ? amps : 0.0, inRun ? sign * volts : 0.0, interval,
                dev.LaserPowerPct, dev.AttenuationPct, o.CellId);
        }

        static byte[] DlsData(double now, Daemon d)
        {
            var acf = dev.Acf(out double intensity);
            var b = new byte[(3 + Device.AcfChannels / 2) * 8];
            BitConverter.TryWriteBytes(b.AsSpan(0), dev.IntegrationTime);
            BitConverter.TryWriteBytes(b.AsSpan(8), intensity);
            BitConverter.TryWriteBytes(b.AsSpan(16), 3.0); // ACF flags: integration started and done
            for (int k = 0; k < acf.Length; k++) BitConverter.TryWriteBytes(b.AsSpan(24 + 4 * k), acf[k]);
            return b;
        }

        static readonly string[] ValveStates = { "Load", "Flush", "Leak Check", "Pressurized" };
        static double atlasPressure;

        static HashSet<string> AtlasAlarms(double now, Daemon d)
        {
            int state = (int)Device.Num(d.Params, "ValveState", 0);
            var on = new HashSet<string> { ValveStates[Math.Clamp(state, 0, 3)] };
            if (state >= 2 && atlasPressure > 9.5) on.Add("Atlas Pressure Lock");
            if (d.Params.TryGetValue("LeakAlarm", out var l) && l == "1") on.Add("Leak");
            return on;
        }

        static byte[] AtlasData(double now, Daemon d)
        {
            int state = (int)Device.Num(d.Params, "ValveState", 0);
            double target = state == 0 ? 0.0 : state == 1 ? 1.0 : 10.0;
            atlasPressure += (target - atlasPressure) * 0.05;
            return Slots(atlasPressure + Noise(0.01), atlasPressure + Noise(0.001), 30.0, 35.0, 40.0, 20.0);
        }

        // Data streams ----------------------------------------------------------------------------

        static void StreamData(Daemon d)
        {
            double next = Device.Now();
            while (true)
            {
                double period;
                lock (dev.Lock) period = 1.0 / d.Rate();
                next += period;
                double wait = next - Device.Now();
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
                else next = Device.Now();
                var records = new List<byte[]>();
                lock (dev.Lock)
                {
                    double now = Device.Now();
                    dev.Step(now);
                    var payload = d.Data(now, d);
                    ulong bits = AlarmBits(now, d);
                    // Each alarm that changed since the last slice goes out as an alarm slice
                    // (the client tracks alarms from these after the first data slice); a setting
                    // change while "Parameters updated" is still raised sends it again.
                    if (d.LastBits is ulong last)
                        for (int i = 0; i < d.Alarms.Length && i < 64; i++)
                        {
                            bool on = (bits >> i & 1) != 0, was = (last >> i & 1) != 0;
                            bool again = on && was && d.ParamsChanged && d.Alarms[i] == "Parameters updated";
                            if (on != was || again) records.Add(Record(1, now, bits, AlarmPayload(i, on)));
                        }
                    d.LastBits = bits;
                    d.ParamsChanged = false;
                    records.Add(Record(0, now, bits, payload));
                    while (d.Tasks.Count > 0)
                    {
                        var (id, type, blob) = d.Tasks.Dequeue();
                        var task = new byte[16 + blob.Length];
                        BitConverter.TryWriteBytes(task.AsSpan(0), id);
                        BitConverter.TryWriteBytes(task.AsSpan(4), 0u);
                        BitConverter.TryWriteBytes(task.AsSpan(8), type);
                        BitConverter.TryWriteBytes(task.AsSpan(12), 3u); // Complete
                        blob.CopyTo(task, 16);
                        records.Add(Record(2, now, bits, task));
                    }
                }
                lock (d.DataClients)
                    foreach (var c in d.DataClients.ToArray())
                        try { foreach (var r in records) c.Write(r, 0, r.Length); }
                        catch (Exception) { d.DataClients.Remove(c); c.Dispose(); }
            }
        }

        static ulong AlarmBits(double now, Daemon d)
        {
            var on = d.ActiveAlarms(now, d);
            if (now < d.PulseUntil) on.Add("Parameters updated");
            ulong bits = 0;
            for (int i = 0; i < d.Alarms.Length && i < 64; i++)
                if (on.Contains(d.Alarms[i])) bits |= 1UL << i;
            return bits;
        }

        static byte[] AlarmPayload(int id, bool on)
        {
            var b = new byte[8];
            BitConverter.TryWriteBytes(b.AsSpan(0), id);
            BitConverter.TryWriteBytes(b.AsSpan(4), on ? 1 : 0);
            return b;
        }

        static byte[] Record(uint kind, double time, ulong alarms, byte[] payload)
        {
            var r = new byte[24 + payload.Length];
            BitConverter.TryWriteBytes(r.AsSpan(0), time);
            BitConverter.TryWriteBytes(r.AsSpan(8), alarms);
            BitConverter.TryWriteBytes(r.AsSpan(16), kind);
            BitConverter.TryWriteBytes(r.AsSpan(20), (uint)payload.Length);
            payload.CopyTo(r, 24);
            return r;
        }

        // Control sessions ------------------------------------------------------------------------

        static void ListenAll()
        {
            foreach (var d in daemons)
            {
                Listen(d.ControlPort, c => ControlSession(d, c));
                Listen(d.DataPort, c => { var st = c.GetStream(); st.WriteTimeout = 5000; lock (d.DataClients) d.DataClients.Add(st); });
            }
        }

        static void Listen(int port, Action<TcpClient> onClient)
        {
            var listener = new TcpListener(IPAddress.Parse(o.Host), port);
            listener.Start();
            lock (listeners) listeners.Add(listener);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); }
                    catch (Exception) { return; } // stopped by a restart
                    c.NoDelay = true;
                    onClient(c);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>A restart: the daemons stop listening and drop every connection, and listen again 2 s later.</summary>
        static void Restart()
        {
            Thread.Sleep(200); // the answer goes out first
            lock (listeners) { foreach (var l in listeners) l.Stop(); listeners.Clear(); }
            lock (dev.Lock)
                foreach (var d in daemons)
                {
                    foreach (var s in d.Sessions) s.Client.Close();
                    lock (d.DataClients) { foreach (var c in d.DataClients) c.Dispose(); d.DataClients.Clear(); }
                }
            Thread.Sleep(2000);
            ListenAll();
            if (!quiet) Console.WriteLine("instrument-standin: restarted");
        }

        static void ControlSession(Daemon d, TcpClient client)
        {
            new Thread(() =>
            {
                var s = new Session { Client = client };
                lock (dev.Lock) d.Sessions.Add(s);
                try
                {
                    using var stream = client.GetStream();
                    void Send(string text) { var b = Encoding.UTF8.GetBytes(text + Prompt); stream.Write(b, 0, b.Length); }
                    Send($"{d.Name} stand-in daemon, {d.Model} {o.Serial}");
                    var buf = new byte[4096];
                    var pending = new StringBuilder();
                    int n;
                    while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        pending.Append(Encoding.UTF8.GetString(buf, 0, n));
                        string text = pending.ToString();
                        int nl;
                        while ((nl = text.IndexOf('\n')) >= 0)
                        {
                            string line = text.Substring(0, nl).TrimEnd('\r').Trim();
                            text = text.Substring(nl + 1);
                            string reply = Handle(d, s, line);
                            if (!quiet) Console.WriteLine($"[{d.Name}] {line} -> {reply.Split('\n')[0].TrimEnd('\r')}");
                            Send(reply);
                        }
                        pending.Clear().Append(text);
                    }
                }
                catch (Exception) { }
                finally { lock (dev.Lock) d.Sessions.Remove(s); client.Dispose(); }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Splits a command line into words; double quotes group words.</summary>
        static List<string> Words(string line)
        {
            var words = new List<string>();
            var cur = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(ch) && !quoted) { if (any) words.Add(cur.ToString()); cur.Clear(); any = false; }
                else { cur.Append(ch); any = true; }
            }
            if (any) words.Add(cur.ToString());
            return words;
        }

        static string Lines(params string[] lines) => string.Join("\r\n", lines);

        static string Handle(Daemon d, Session s, string line)
        {
            var w = Words(line);
            if (w.Count == 0) return "";
            string cmd = w[0];
            string[] a = w.Skip(1).ToArray();
            lock (dev.Lock)
            {
                double now = Device.Now();
                dev.Step(now);
                try
                {
                    string reply = Common(d, s, cmd, a, now) ?? d.Specific(s, cmd, a) ?? Generic(d, cmd, a, now) ?? "Command not found";
                    if (ChangesSetting(cmd) && !reply.Contains("!ERR") && !reply.Contains("Command not found"))
                    {
                        // The daemon raises "Parameters updated" after each setting change; the
                        // client re-reads its settings when that alarm comes.
                        d.PulseUntil = now + 1.5;
                        d.ParamsChanged = true;
                    }
                    return reply;
                }
                catch (Exception e)
                {
                    return $"!ERR Bad arguments for {cmd}: {e.Message}";
                }
            }
        }

        /// <summary>Commands that change a setting of the daemon (Set..., Enable..., Allow..., Reset...).</summary>
        static bool ChangesSetting(string cmd) =>
            new[] { "Set", "Enable", "Allow", "Reset" }.Any(p => cmd.StartsWith(p, StringComparison.OrdinalIgnoreCase))
            && !new[] { "SetClientName", "SetLockout", "SetAdvancedMode", "SetDateTime" }.Any(c => Is(cmd, c));

        static bool Is(string cmd, string name) => string.Equals(cmd, name, StringComparison.OrdinalIgnoreCase);
        static double Arg(string[] a, int i) => double.Parse(a[i], Inv);
        static bool Flag(string[] a, int i) => Arg(a, i) != 0;

        static string Common(Daemon d, Session s, string cmd, string[] a, double now)
        {
            switch (cmd.ToLowerInvariant())
            {
                case "help":
                    return string.Join("\r\n", d.Commands.Select(c => $"{c.Key} {c.Value.level} {c.Value.desc}"));
                case "control":
                    s.Control = a.Length == 0 || Flag(a, 0);
                    return Lines($"Status={(s.Control ? 1 : 0)}");
                case "reqcontrol":
                    s.Control = true;
                    return "Status=1";
                case "setadvancedmode":
                    return "Success=1";
                case "setclientname":
                    s.ClientId = a.Length > 0 ? a[0] : "";
                    s.Name = a.Length > 1 ? a[1] : s.ClientId;
                    return "Success=1";
                case "getinstrumentinfo":
                    return Lines($"type={d.Type}", $"Frequency (Hz)={F(d.Rate())}", $"Data Port={d.DataPort}",
                        $"Next Command Port={d.NextPort}", $"Model={d.Model}", $"wavelength={F(Device.Wavelength)}");
                case "getconfiguration":
                    return "Configuration=" + JsonSerializer.Serialize(d.Params,
                        new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
                case "getslicedescription":
                    return "Slice Description=" + string.Join(",", d.Elements.Select(e => $"{e.name}={e.slots}*1"));
                case "getalarmdescription":
                case "getalarmdescription64":
                {
                    ulong Mask(HashSet<string> set)
                    {
                        ulong m = 0;
                        for (int i = 0; i < d.Alarms.Length && i < 64; i++) if (set.Contains(d.Alarms[i])) m |= 1UL << i;
                        return Is(cmd, "GetAlarmDescription") ? m & 0xFFFFFFFFUL : m;
                    }
                    var info = new HashSet<string>(d.Alarms.Except(d.Critical).Except(d.Major).Except(d.Minor));
                    var names = Is(cmd, "GetAlarmDescription") ? d.Alarms.Take(32) : d.Alarms;
                    return Lines("Alarm Names=" + string.Join(",", names), $"Bitmask (critical)={Mask(d.Critical)}",
                        $"Bitmask (Major)={Mask(d.Major)}", $"Bitmask (Minor)={Mask(d.Minor)}", $"Bitmask (Informational)={Mask(info)}");
                }
                case "getctrlclients":
                    return "Control Clients=" + string.Join(",", d.Sessions.Select(c =>
                        $"{c.ClientId}|{(c.Control || c.LockoutUntil > now ? 1 : 0)}|{c.Name}"));
                case "getnetconfig":
                    return Lines($"IP={o.Host}", "mask=255.0.0.0", "DHCP enabled=0", $"Command Port={d.ControlPort}");
                case "getparamlist":
                    return "Param Names=" + string.Join("=", d.Params.Keys);
                case "getswitchlist":
                    return "Switch Names=" + string.Join(",", d.Switches.Keys);
                case "getswitch":
                {
                    string name = string.Join(" ", a);
                    return d.Switches.TryGetValue(name, out int v) ? Lines($"Switch State={v}", $"{name}={v}") : $"!ERR Unknown switch {name}";
                }
                case "setswitch":
                {
                    string name = string.Join(" ", a.Take(a.Length - 1));
                    if (!d.Switches.ContainsKey(name)) return $"!ERR Unknown switch {name}";
                    int v = Flag(a, a.Length - 1) ? 1 : 0;
                    d.Switches[name] = v;
                    if (name == "Constant Current Mode") dev.LaserConstantCurrent = v == 1;
                    return Lines($"Switch State={v}", "Success=1");
                }
                case "getparameter":
                case "getparam":
                {
                    string name = string.Join(" ", a);
                    return d.Params.TryGetValue(name, out var v) ? Lines($"{name}={v}", $"Value={v}") : $"!ERR Unknown parameter {name}";
                }
                case "setparameter":
                case "setparam":
                {
                    if (a.Length == 0) return "!ERR SetParameter needs a name";
                    string name = a[0], value = string.Join(" ", a.Skip(1));
                    d.Params[name] = value;
                    return Lines("Success=1", $"{name}={value}");
                }
                case "setlockout":
                case "overridelockout":
                {
                    double secs = a.Length > 1 ? Arg(a, 1) : 60;
                    if (a.Length > 0) s.ClientId = a[0];
                    if (s.Name == "") s.Name = s.ClientId;
                    if (Is(cmd, "OverrideLockout")) foreach (var other in d.Sessions) other.LockoutUntil = 0;
                    var holder = d.Sessions.FirstOrDefault(c => c != s && c.LockoutUntil > now && c.ClientId != s.ClientId);
                    if (holder != null && secs > 0) return Lines("Success=0", "Status=0", $"Locked By={holder.ClientId}");
                    s.LockoutUntil = secs > 0 ? now + secs : 0;
                    return Lines("Success=1", "Status=1");
                }
                case "getcmdhelp":
                {
                    string name = a.Length > 0 ? a[0] : "";
                    return d.Commands.TryGetValue(name, out var c)
                        ? Lines($"Command={name}", $"Access={c.level}", $"Description={c.desc}")
                        : "Command not found";
                }
                case "getfirmwareversion":
                {
                    var v = d.Params["Firmware Version"];
                    return Lines($"Firmware Version={v}", $"Version={v}", $"Value={v}");
                }
                case "getcomputername":
                {
                    var v = d.Params["Computer Name"];
                    return Lines($"Computer Name={v}", $"Name={v}", $"Value={v}");
                }
                case "setdatetime":
                case "connectobserver":
                    return "Success=1";
                case "loadparameter":
                {
                    if (a.Length != 1 || a[0] != "*") return "!ERR LoadParameter loads the factory defaults: LoadParameter *";
                    // The factory defaults: each daemon's parameters and switches as it started, and the
                    // settings of the device as it starts; each daemon raises "Parameters updated".
                    foreach (var x in daemons)
                    {
                        (x.Params, x.Switches) = (new Dictionary<string, string>(x.DefaultParams), new Dictionary<string, int>(x.DefaultSwitches));
                        x.PulseUntil = now + 1.5;
                        x.ParamsChanged = true;
                    }
                    var f = new Device(o);
                    (dev.Target, dev.RampRate, dev.LaserOn, dev.LaserPowerPct, dev.AttenuationPct, dev.AutoAttenuation, dev.AAOverride) =
                        (f.Target, f.RampRate, f.LaserOn, f.LaserPowerPct, f.AttenuationPct, f.AutoAttenuation, f.AAOverride);
                    (dev.DlsSwitch, dev.VaporLevel, dev.IntegrationTime, dev.SwitchingFrequency, dev.VoltageAmplitude, dev.CurrentAmplitude) =
                        (f.DlsSwitch, f.VaporLevel, f.IntegrationTime, f.SwitchingFrequency, f.VoltageAmplitude, f.CurrentAmplitude);
                    (dev.ConstantCurrent, dev.LaserConstantCurrent) = (f.ConstantCurrent, f.LaserConstantCurrent);
                    return "Success=1";
                }
                case "restartinstrument":
                    new Thread(Restart) { IsBackground = true }.Start();
                    return "Success=1";
            }
            return null;
        }

        /// <summary>
        /// Commands not in the tables: Get&lt;Name&gt; answers the parameter Name (spaces and case
        /// ignored) as "Name=value" and "Value=value"; Set&lt;Name&gt; / Enable&lt;Name&gt; store it.
        /// </summary>
        static string Generic(Daemon d, string cmd, string[] a, double now)
        {
            string Key(string x) => new string(x.Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            string Find(string name) => d.Params.Keys.FirstOrDefault(k => Key(k) == Key(name));
            if (cmd.Length > 3 && cmd.StartsWith("Get", StringComparison.OrdinalIgnoreCase))
            {
                string name = cmd.Substring(3), key = Find(name) ?? (a.Length > 0 ? Find(name + string.Join("", a)) : null);
                return key == null ? null : Lines($"{name}={d.Params[key]}", $"Value={d.Params[key]}");
            }
            foreach (var prefix in new[] { "Set", "Enable" })
                if (cmd.Length > prefix.Length && cmd.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && a.Length > 0)
                {
                    string name = cmd.Substring(prefix.Length), value = string.Join(" ", a);
                    d.Params[Find(name) ?? name] = value;
                    return Lines("Success=1", $"Value Set={value}", $"{name}={value}");
                }
            return null;
        }

        // Daemon specific commands ------------------------------------------------------------------

        static string NeonCommand(Daemon d, string cmd, string[] a)
        {
            double now = Device.Now();
            string Store(string name, string value) { d.Params[name] = value; return value; }
            switch (cmd.ToLowerInvariant())
            {
                case "settemperature":
                {
                    int index = (int)Arg(a, 0);
                    double t = Arg(a, 1), r = a.Length > 2 ? Arg(a, 2) : dev.RampRate;
                    if (t < dev.TempMin || t > dev.TempMax) return $"!ERR Temperature {F(t)} is outside {F(dev.TempMin)} to {F(dev.TempMax)}";
                    if (index == 0) { dev.Target = t; dev.RampRate = r; }
                    else Store($"TempCtrl_{index}_Target", F(t));
                    return Lines("Success=1", $"Temperature Set={F(t)}", $"TargetSetPoint={F(t)}", $"Value Set={F(t)}", $"Ramp rate (C/min)={F(r)}");
                }
                case "gettemperature":
                case "gettemperaturesetpoint":
                case "getsetpoint":
                {
                    int index = a.Length > 0 ? (int)Arg(a, 0) : 0;
                    double target = index == 0 ? dev.Target : Device.Num(d.Params, $"TempCtrl_{index}_Target", 25.0);
                    return Lines($"Temperature (C)={F(target)}", $"Ramp rate (C/min)={F(dev.RampRate)}", $"Current Temperature (C)={F(Math.Round(dev.CellTemp, 3))}");
                }
                case "gettempctrlinfo":
                case "gettemperaturecontrolinfo":
                    return Lines($"TargetSetPoint={F(dev.Target)}", $"RampRate={F(dev.RampRate)}", $"Ramp rate (C/min)={F(dev.RampRate)}",
                        $"MinTemp={F(dev.TempMin)}", $"MaxTemp={F(dev.TempMax)}", $"TempLockRange={F(dev.LockRange)}",
                        $"Min Temperature={F(dev.TempMin)}", $"Max Temperature={F(dev.TempMax)}", $"Temperature Lock Range={F(dev.LockRange)}");
                case "setlaser":
                case "enablelaser":
                    dev.LaserOn = Flag(a, 0);
                    return Lines("Success=1", $"Laser={(dev.LaserOn ? 1 : 0)}");
                case "setlaserpower":
                case "setpercentlaserpower":
                {
                    double f = Math.Clamp(Arg(a, 0), 0.0, 1.0);
                    dev.LaserPowerPct = f * 100;
                    return Lines("Success=1", $"PercentPower Set={F(f)}", $"Value Set={F(f)}");
                }
                case "getlaserpower":
                    return Lines($"PercentPower={F(dev.LaserPowerPct / 100)}", $"Value={F(dev.LaserPowerPct / 100)}");
                case "setattenuation":
                {
                    double f = Math.Clamp(Arg(a, 0), 0.001, 1.0);
                    dev.AttenuationPct = f * 100;
                    return Lines("Success=1", $"Value set={F(f)}");
                }
                case "getattenuation":
                    return Lines($"Attenuation={F(dev.AttenuationPct / 100)}", $"Value={F(dev.AttenuationPct / 100)}");
                case "enableautoattenuation":
                    dev.AutoAttenuation = Flag(a, 0);
                    if (dev.AutoAttenuation) dev.DoAutoAttenuation(now);
                    return "Success=1";
                case "doautoattenuation":
                    dev.DoAutoAttenuation(now);
                    return Lines(dev.AutoAttFailed ? "Success=0" : "Success=1", $"Attenuation={F(dev.AttenuationPct / 100)}");
                case "setaaoverride":
                case "getaaoverride":
                    if (Is(cmd, "SetAAOverride")) dev.AAOverride = (int)Arg(a, 0);
                    return Lines($"Success={dev.AAOverride}", $"0 for NoOverride, 1 for SLSDLS, 2 for DLSonly, 3 for ELSDLS={dev.AAOverride}", $"AAOverride={dev.AAOverride}");
                case "getautoattenuationconfig":
                case "getautoattenuationdefaults":
                {
                    // The limits the Set AA commands stored (SetAALowerTarget ...), else the defaults.
                    string Aa(string name, string def) => d.Params.TryGetValue("AA" + name, out var v) ? v : def;
                    return Lines($"Lower Target={Aa("LowerTarget", "300")}", $"Lower Threshold={Aa("LowerThreshold", "100")}",
                                 $"Upper Target={Aa("UpperTarget", "700")}", $"Upper Threshold={Aa("UpperThreshold", "900")}");
                }
                case "setvaporsensitivitylevel":
                    dev.VaporLevel = (int)Arg(a, 0);
                    Store("VaporSensitivityLevel", dev.VaporLevel.ToString(Inv));
                    return "Success=1";
                case "getvaporsensitivitylevel":
                    return Lines($"VaporSensitivityLevel={dev.VaporLevel}", $"Vapor Sensitivity Level={dev.VaporLevel}", $"Value={dev.VaporLevel}");
                case "setdlsswitchstate":
                    dev.DlsSwitch = (int)Arg(a, 0);
                    d.Switches["External Fiber"] = dev.DlsSwitch == 1 ? 1 : 0;
                    return "Success=1";
                case "getdlsswitchstate":
                    return Lines($"DLSSwitchState={dev.DlsSwitch}", $"DLS Switch State={dev.DlsSwitch}", $"Value={dev.DlsSwitch}");
                case "getelsdetectorangles":
                    return Lines($"pitch angle={F(Device.ElsPitch)}", $"yaw angle={F(Device.ElsYaw)}");
                case "getelsfrequencyinfo":
                {
                    double start = dev.CenterFrequency(d.Params) - Device.SpectrumHalfWidth;
                    int length = (int)(2 * Device.SpectrumHalfWidth / Device.SpectrumIncrement) + 1;
                    return Lines($"Start={F(start)}", $"Increment={F(Device.SpectrumIncrement)}", $"Length={length}");
                }
                case "getddsfrequency":
                {
                    string v = d.Params[$"DDS{(int)Arg(a, 0)}Frequency"];
                    return Lines($"DDS Frequency={v}", $"Frequency={v}", $"Value={v}");
                }
                case "setefieldswitchingfrequency":
                    dev.SwitchingFrequency = Math.Clamp(Arg(a, 0), 0.1, 250.0);
                    return "Success=1";
                case "setefieldvoltage":
                    dev.VoltageAmplitude = Arg(a, 0);
                    dev.ConstantCurrent = false;
                    return "Success=1";
                case "setefieldcurrent":
                    dev.CurrentAmplitude = Arg(a, 0);
                    dev.ConstantCurrent = true;
                    return "Success=1";
                case "startmeasurement":
                case "startnofieldmeasurement":
                {
                    double duration = Arg(a, 0);
                    int count = (int)Arg(a, 1);
                    if (duration <= 0 || count <= 0) return "!ERR Duration and interval count must be positive";
                    dev.Els = new ElsRun { NoField = Is(cmd, "StartNoFieldMeasurement"), Duration = duration, Count = count, Start = now };
                    return "Success=1";
                }
                case "stopmeasurement":
                    dev.Els = null;
                    return "Success=1";
                case "measureconductivity":
                    dev.ConductivityDueAt = now + 1.0;
                    return "Success=1";
                case "enablen2purge":
                    Store("N2Purge", a.Length > 1 ? a[1] : a.Length > 0 ? a[0] : "0");
                    return "Success=1";
                case "allowinstrumentidlemode":
                    Store("InstrumentIdleModeAllowed", Flag(a, 0) ? "1" : "0");
                    return "Success=1";
                case "resetautoinjectcounter":
                    Store("AutoInjectCounter", "0");
                    return "Success=1";
            }
            return null;
        }

        /// <summary>The well's row and column as GetWellPosition / GetCameraPosition answer them (row -1: load/eject, -2: off that plate).</summary>
        static string Position(int row, int col, string count)
        {
            int rows = count == "1536" ? 32 : count == "384" ? 16 : 8;
            if (row >= rows || col >= int.Parse(count, Inv) / rows) row = -2;
            return Lines($"Row={row}", $"Column={(row < 0 ? -1 : col)}");
        }

        /// <summary>
        /// The plate reader's attenuator in 014's unit (AttenuationCommon.setLevel sends the level / 100, the "Attenuation"
        /// element is the level, 016's auto-leveling steps it 0 .. 99 to lower the intensity): the part attenuated, where the
        /// device model keeps the part transmitted.
        /// </summary>
        static string PlateAttenuation(string cmd, string[] a)
        {
            switch (cmd.ToLowerInvariant())
            {
                case "setattenuation":
                {
                    double f = Math.Clamp(Arg(a, 0), 0.0, 0.999);
                    dev.AttenuationPct = 100 - f * 100;
                    return Lines("Success=1", $"Value set={F(f)}");
                }
                case "getattenuation":
                    return Lines($"Attenuation={F(1 - dev.AttenuationPct / 100)}", $"Value={F(1 - dev.AttenuationPct / 100)}");
            }
            return null;
        }

        static string PRCommand(Daemon d, string cmd, string[] a)
        {
            double now = Device.Now();
            switch (cmd.ToLowerInvariant())
            {
                case "getwellplatecount":
                    return Lines($"Well Plate Count={dev.WellCount}", $"Value={dev.WellCount}");
                case "setwellplatecount":
                {
                    int count = (int)Arg(a, 0);
                    if (count != 96 && count != 384 && count != 1536) return $"!ERR No {count} well plate";
                    if (count != dev.WellCount) { dev.WellCount = count; dev.Row = -1; dev.CameraRow = -1; }
                    return Lines("Success=1", $"Well Plate Count={count}");
                }
                case "getwellposition":
                    return Position(dev.Row, dev.Col, a.Length > 0 ? a[0] : dev.WellCount.ToString(Inv));
                case "getcameraposition":
                    return Position(dev.CameraRow, dev.CameraCol, a.Length > 0 ? a[0] : dev.WellCount.ToString(Inv));
                case "movetowell":
                {
                    var (count, row, col) = Device.ParseWell(a[0]);
                    if (dev.Door != 0) return "Return value=3"; // the door is not closed
                    dev.WellCount = count;
                    dev.MoveTo(row, col, now);
                    return "Return value=0";
                }
                case "opendoor":
                    if (dev.Door == 0 || dev.Door == 3) { dev.Door = 1; dev.DoorUntil = now + 1.0; dev.MoveTo(-1, 0, now); dev.CameraRow = -1; }
                    return "Success=1";
                case "closedoor":
                    if (dev.Door == 1 || dev.Door == 2) { dev.Door = 3; dev.DoorUntil = now + 1.0; }
                    return "Success=1";
                case "enabledoorheater":
                    d.Params["DoorHeater"] = Flag(a, 0) ? "1" : "0";
                    return "Success=1";
            }
            return null;
        }

        static string CameraCommand(Daemon d, string cmd, string[] a)
        {
            switch (cmd.ToLowerInvariant())
            {
                case "movecameratowell":
                {
                    var (_, row, col) = Device.ParseWell(a[0]);
                    if (dev.Door != 0) return "Return value=3"; // the door is not closed
                    dev.MoveCameraTo(row, col, Device.Now()); // "Stage Moving", as MoveToWell
                    return "Return value=0";
                }
                case "acquirewellimage":
                {
                    // The image goes out as a task slice of the camera's stream, its system id the job number.
                    const string key = "job number of image, or neg value for error";
                    var (_, row, col) = Device.ParseWell(a[0]);
                    if (dev.Door != 0) return $"{key}=-5";
                    if (d.Tasks.Count > 0) return $"{key}=-3";
                    // The stage carries the well under the camera and, the picture taken, back under the optics.
                    dev.MoveTo(row, col, Device.Now());
                    dev.MoveUntil += 0.5;
                    dev.CameraRow = row; dev.CameraCol = col;
                    uint job = ++d.TaskCounter;
                    d.Tasks.Enqueue((job, 7u, dev.WellImage(row, col, d.Switches["Camera Light"] == 1 || d.Switches["Top Light"] == 1)));
                    return $"{key}={job}";
                }
            }
            return null;
        }

        static string DlsCommand(Daemon d, string cmd, string[] a)
        {
            switch (cmd.ToLowerInvariant())
            {
                case "getterms":
                    return Lines($"Number of Terms={Device.AcfChannels}", "Delay time list (ASC85)=" + DelayTimesAsc85());
                case "setintegrationtime":
                {
                    double t = Math.Clamp(Arg(a, 0), 0.1, 100.0);
                    dev.IntegrationTime = t;
                    d.Params["IntegrationTime"] = F(t);
                    return Lines("Success=1", $"Integration Time Set={F(t)}", $"Value Set={F(t)}", $"Integration Time={F(t)}");
                }
                case "getintegrationtime":
                case "getcollectioninterval":
                {
                    string key = Is(cmd, "GetIntegrationTime") ? "Integration Time" : "Collection Interval";
                    return Lines($"{key}={F(dev.IntegrationTime)}", $"Value={F(dev.IntegrationTime)}");
                }
                case "restartintegration":
                    return "Success=1";
            }
            return null;
        }

        static string AtlasCommand(Daemon d, string cmd, string[] a)
        {
            switch (cmd.ToLowerInvariant())
            {
                case "setvalvestate":
                {
                    int v = (int)Arg(a, 0);
                    if (v < 0 || v > 3) return $"!ERR Unknown valve state {v}";
                    d.Params["ValveState"] = v.ToString(Inv);
                    for (int k = 1; k < 4; k++) d.Switches[ValveStates[k]] = k == v ? 1 : 0;
                    return Lines("Success=1", $"Valve State={v}");
                }
                case "setleakalarm":
                    d.Params["LeakAlarm"] = Flag(a, 0) ? "1" : "0";
                    return "Success=1";
            }
            return null;
        }

        /// <summary>
        /// The delay times as float32 in ns, in the Ascii85 form GetTerms' reader decodes: five
        /// characters from '!' per little-endian 32-bit word, most significant digit first, no 'z'.
        /// </summary>
        static string DelayTimesAsc85()
        {
            var delays = (double[])dev.DelayNs.Clone();
            while (true)
            {
                var sb = new StringBuilder();
                foreach (var t in delays)
                {
                    uint v = BitConverter.ToUInt32(BitConverter.GetBytes((float)t), 0);
                    var chunk = new char[5];
                    for (int i = 4; i >= 0; i--) { chunk[i] = (char)('!' + v % 85); v /= 85; }
                    sb.Append(chunk);
                }
                string s = sb.ToString();
                // The reply would read as an error if it held the error marker by chance.
                if (!s.Contains("!ERR")) return s;
                for (int i = 0; i < delays.Length; i++) delays[i] *= 1.0000001;
            }
        }

        // Detection -------------------------------------------------------------------------------

        static void Detection()
        {
            UdpClient udp;
            try
            {
                udp = new UdpClient();
                udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                udp.Client.Bind(new IPEndPoint(IPAddress.Any, o.UdpPort));
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine($"instrument-standin: no detection on UDP {o.UdpPort}: {e.Message}");
                return;
            }
            var local = new HashSet<IPAddress>(NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address));
            var answer = Encoding.UTF8.GetBytes($"{o.Host}:{o.Port}");
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    var request = udp.Receive(ref from);
                    // Only requests from this machine are answered, and only to their sender.
                    if (!IPAddress.IsLoopback(from.Address) && !local.Contains(from.Address)) continue;
                    if (!quiet) Console.WriteLine($"[udp] {Encoding.UTF8.GetString(request)} from {from} -> {o.Host}:{o.Port}");
                    udp.Send(answer, answer.Length, from);
                }
                catch (SocketException) { }
            }
        }
    }
}
