using System;
using System.Linq;
using Akka.Actor;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument.Info;
using TORRETO.FsUtilities;
using Xunit;
using static Akkling.ActorRefs;

namespace TORRETO.Tests.DynamoCore
{
    using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;

    /// <summary>
    /// The instrument info actor against an HPLC pump on 127.0.0.1 (one control daemon and its data
    /// daemon): it finds the instrument type from the main daemon, reads its constants, starts the
    /// data and state actors and the lockout, and tells the informee what the instrument is; a data
    /// stream that lacks what the instrument's data mapping needs is reported instead.
    /// </summary>
    public class InfoInstrumentTests
    {
        /// <summary>
        /// The six slice values the HPLC data mapping is expected to need. The second case keeps
        /// only two of them, which must end in a mapping error.
        /// </summary>
        private const string pumpSlices = "Pump Power=64*1,Pump Initialized=64*1,Flow Ratios=64*4,Flow Rate=64*1,High Pressure Limit=64*1,Low Pressure Limit=64*1";

        [Theory]
        [InlineData(pumpSlices, true)]
        [InlineData("Pump Power=64*1,Flow Rate=64*1", false)]
        public void InfoActorTellsWhatTheInstrumentIs(string slices, bool mapped)
        {
            using var data = new FakeDataDaemon();
            // The "type=" answer uses whatever index HplcControl has, so the answer keeps matching
            // if the enum order changes.
            int hplcType = DaemonTypes.daemonTypeToIndex(DaemonTypes.DaemonType.HplcControl);
            using var control = new FakeDaemon(line => line switch
            {
                "help" => "GetInstrumentInfo 0 instrument info\r\nSetLockout 1 lockout",
                "GetInstrumentInfo" => $"type={hplcType}\r\nFrequency (Hz)=10\r\nData Port={data.Port}\r\nNext Command Port=0\r\nModel=HPLC",
                "GetParameter SerialNumber" => "SerialNumber=HP-9",
                "GetFirmwareVersion" => "Firmware Version=2.0",
                "GetComputerName" => "Computer Name=hplc-pc",
                "GetSliceDescription" => "Slice Description=" + slices,
                "GetAlarmDescription" => "Alarm Names=Startup Check Running,Startup Check Error\r\nBitmask (critical)=0\r\nBitmask (Major)=0\r\nBitmask (Minor)=0\r\nBitmask (Informational)=0",
                "GetCtrlClients" => "Control Clients=",
                "GetConfiguration" => "Configuration={}",
                "GetNetConfig 0" => "IP=10.0.0.2\r\nmask=255.255.255.0\r\nDHCP enabled=0\r\nCommand Port=23",
                _ => "Success=1",
            });
            using var system = ActorSystem.Create("info-instrument");
            var (informee, got) = Collector.Start(system);
            // Readings, state, lockout, connection and alarm messages all go to one collector that
            // is never read.
            var (other, _) = Collector.Start(system);
            var recv = new InstrumentInfoActor.Receivers(
                new TypedActorRef<InstrumentInfoActor.InstrumentInfoMsg>(informee),
                new TypedActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>(other),
                new TypedActorRef<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(other),
                new TypedActorRef<TORRETO.DynamoCore.Instrument.Control.InstrumentControl.LockoutStatus>(other),
                new TypedActorRef<InfoTypes.ConnectionState>(other),
                new TypedActorRef<InfoTypes.RawAlarmUpdate>(other));

            InstrumentInfoActor.start(system, new EndPoint.HostPort("127.0.0.1", control.Port), new InstrumentInfoActor.LockoutInfo("touch", "session1"), recv);

            // The generous timeout covers detection, constants, data mapping and starting the
            // actors. Only the first message to the informee is checked.
            var answer = got.Take(TimeSpan.FromSeconds(20));
            if (!mapped)
            {
                Assert.IsType<InstrumentInfoActor.InstrumentInfoMsg.DataSliceMappingError>(answer);
                return;
            }
            var msg = Assert.IsType<InstrumentInfoActor.InstrumentInfoMsg.GotInformation>(answer);
            Assert.Equal(InfoTypes.InstrumentType.Hplc, msg.Item.instrumentType);
            Assert.Equal("HP-9", msg.Item.constants.serialNumber);
            Assert.NotNull(msg.Item.actions.lockout);
        }
    }
}
