using System;
using System.IO;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using TORRETO.Common;
using TORRETO.Dynamo.Management;
using TORRETO.Dynamo.Management.DataManagement;
using TORRETO.Dynamo.Management.Export;
using TORRETO.Dynamo.Management.Polling;
using TORRETO.Dynamo.Management.Storage;
using Xunit;
using static Akkling.ActorRefs;
using static TORRETO.Dynamo.Management.XML.Config;

namespace TORRETO.Tests.DynamoManagement
{
    // Its export test writes a .dyno into the shared Experiments folder that the servers' experiment stores list.
    [Collection("Console output")]
    public sealed class DynamoManagementTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
        private readonly ActorSystem sys = ActorSystem.Create("dynamo-management-tests", "akka.loglevel = WARNING");
        private readonly string dir = Directory.CreateTempSubdirectory("dm-tests").FullName;

        public void Dispose()
        {
            sys.Terminate().Wait(Wait);
            Directory.Delete(dir, true);
        }

        private IActorRef<T> Probe<T>(out Inbox inbox)
        {
            inbox = Inbox.Create(sys);
            return typed<T>(inbox.Receiver);
        }

        private T Subscribe<T>(IActorRef<PubSub.Subscribe<T>> subMgr, out Inbox inbox)
        {
            subMgr.Tell(PubSub.Subscribe<T>.NewSubscribe(Probe<T>(out inbox)), ActorRefs.NoSender);
            return (T)inbox.Receive(Wait);
        }

        [Fact]
        public void Config_is_written_as_xml_and_read_back()
        {
            string path = Path.Combine(dir, "Server.config");
            DynamoConfig config = DynamoConfig.FromXml(path);
            Assert.NotNull(config.ExportSettings);
            config.StorageSpaceSettings.AlmostFull = 80.5;
            config.ExportSettings.NetworkExportLocation = @"\\server\share";
            config.AnalyticsSettings.Enabled = true;
            File.WriteAllText(path, config.Xml);
            DynamoConfig read = DynamoConfig.FromXml(path);
            Assert.Equal(80.5, read.StorageSpaceSettings.AlmostFull);
            Assert.Equal(@"\\server\share", read.ExportSettings.NetworkExportLocation);
            Assert.True(read.AnalyticsSettings.Enabled);
        }

        [Fact]
        public void Export_settings_change_is_saved_to_the_config_file()
        {
            string path = Path.Combine(dir, "Server.config");
            DynamoConfig config = DynamoConfig.FromXml(path);
            var export = Probe<ExportActor.ExportActorMsg>(out var exportInbox);
            var settings = ExportSettingsActor.start(sys, export, config, path);
            settings.actor.Tell(new ExportSettingsActor.ExportSettingsActorMsg.NetworkExportLocation(dir, FSharpOption<Tuple<string, string>>.Some(Tuple.Create("user", "secret"))), ActorRefs.NoSender);
            var validate = (ExportActor.ExportActorMsg.ValidateNetworkExportLocation)exportInbox.Receive(Wait);
            Assert.Equal(dir, validate.Item.path);
            DynamoConfig read = null;
            for (int i = 0; i < 50 && (read == null || read.ExportSettings.NetworkExportLocation != dir); i++)
            {
                System.Threading.Thread.Sleep(100);
                read = File.Exists(path) ? DynamoConfig.FromXml(path) : null;
            }
            Assert.Equal(dir, read.ExportSettings.NetworkExportLocation);
            Assert.Equal("user", read.ExportSettings.NetworkExportUsername);
            Assert.Equal("secret", Encryption.decryptStringFromBase64(read.ExportSettings.NetworkExportPasswordEnc));
        }

        [Fact]
        public void Export_setting_change_is_published()
        {
            string path = Path.Combine(dir, "Server.config");
            var settings = ExportSettingsActor.start(sys, Probe<ExportActor.ExportActorMsg>(out _), DynamoConfig.FromXml(path), path);
            Assert.False(Subscribe(settings.subscriptionManager, out var inbox).SizeAsDiameter);
            settings.actor.Tell(new ExportSettingsActor.ExportSettingsActorMsg.SizeAsDiameter(true), ActorRefs.NoSender);
            Assert.True(((ExportSettings)inbox.Receive(Wait)).SizeAsDiameter);
        }

        [Fact]
        public void Temperature_setting_change_is_published_and_saved()
        {
            string path = Path.Combine(dir, "Server.config");
            DynamoConfig config = DynamoConfig.FromXml(path);
            var temperature = TemperatureSettingsActor.start(sys, config, path);
            Assert.False(Subscribe(temperature.subscriptionManager, out var inbox).N2PurgeAlwaysOn);
            temperature.actor.Tell(TemperatureSettingsActor.TemperatureSettingsActorMsg.NewN2PurgeAlwaysOn(true), ActorRefs.NoSender);
            Assert.True(((TemperatureSettings)inbox.Receive(Wait)).N2PurgeAlwaysOn);
            Assert.True(DynamoConfig.FromXml(path).TemperatureSettings.N2PurgeAlwaysOn);
        }

        [Fact]
        public void Network_export_copies_the_experiment_to_the_folder_and_auto_deletes_it()
        {
            string name = "dm-test-" + Guid.NewGuid().ToString("N");
            string experiment = Path.Combine(Directories.directories.Experiments, name + ".dyno");
            File.WriteAllText(experiment, "experiment");
            try
            {
                var settings = new ExportSettings { NetworkExportEnabled = true, AutoDeleteAfterNetworkExport = true, NetworkExportLocation = dir, NetworkExportUsername = "user", NetworkExportPasswordEnc = Encryption.encryptStringToBase64("pw") };
                int deleted = -1;
                var export = ExportActor.start(sys, FuncConvert.FromAction<int>(id => deleted = id), settings);
                export.subMgr.Tell(PubSub.Subscribe<ExportActor.ExportResult>.NewSubscribe(Probe<ExportActor.ExportResult>(out var inbox)), ActorRefs.NoSender);
                System.Threading.Thread.Sleep(300);
                export.actor.Tell(ExportActor.ExportActorMsg.NewNetworkExport(new ExperimentInfo<int, string>(7, name)), ActorRefs.NoSender);
                Assert.Equal(ExportActor.ExportResult.Success, inbox.Receive(Wait));
                Assert.Equal("experiment", File.ReadAllText(Path.Combine(dir, name + ".dyno")));
                System.Threading.SpinWait.SpinUntil(() => deleted == 7, Wait);
                Assert.Equal(7, deleted);
            }
            finally
            {
                File.Delete(experiment);
            }
        }

        [Fact]
        public void Usb_export_of_a_missing_experiment_answers_file_not_found()
        {
            var export = ExportActor.start(sys, FuncConvert.FromAction<int>(id => { }), new ExportSettings());
            var recv = Probe<ExportActor.ExportResult>(out var inbox);
            export.actor.Tell(ExportActor.ExportActorMsg.NewUSBExport(new USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>(dir, 1, "no-such-experiment-" + Guid.NewGuid(), recv, false)), ActorRefs.NoSender);
            Assert.Equal(ExportActor.ExportResult.FileNotFound, inbox.Receive(Wait));
        }

        [Theory]
        [InlineData(0.0, 0.0, 0)]
        [InlineData(0.000001, 100.0, 1)]
        [InlineData(0.000001, 0.000001, 2)]
        public void Storage_space_monitor_reports_the_threshold_reached(double almostFull, double full, int tag)
        {
            var monitor = StorageSpaceMonitor.start(sys, new StorageSpaceSettings { AlmostFull = almostFull, Full = full });
            Subscribe(monitor.subscriptionManager, out var inbox);
            monitor.actor.Tell(StorageSpaceMonitor.StorageSpaceMonitorMsg.CheckStorageSpace, ActorRefs.NoSender);
            var msg = (StorageSpaceMonitor.StorageSpaceMsg)inbox.Receive(Wait);
            Assert.Equal(tag, msg.Tag);
            if (msg is StorageSpaceMonitor.StorageSpaceMsg.AlmostFull almost)
            {
                Assert.True(almost.Item.Item1 > 0.0);
            }
        }

        [Fact]
        public void Analytics_store_gives_back_the_recorded_clicks_of_a_page()
        {
            var analytics = AnalyticsStorageActor.start(sys, dir);
            analytics.Tell(new AnalyticsStorageActor.AnalyticsActorMsg.RecordClick("home", new AnalyticsStorageActor.HeatmapCoordinate(0.25, 0.5), false), ActorRefs.NoSender);
            analytics.Tell(new AnalyticsStorageActor.AnalyticsActorMsg.RecordClick("other", new AnalyticsStorageActor.HeatmapCoordinate(0.75, 0.5), false), ActorRefs.NoSender);
            var recv = Probe<AnalyticsStorageActor.AnalyticsMsg>(out var inbox);
            analytics.Tell(new AnalyticsStorageActor.AnalyticsActorMsg.GetHeatmap("home", false, recv), ActorRefs.NoSender);
            var heatmap = (AnalyticsStorageActor.AnalyticsMsg.Heatmap)inbox.Receive(Wait);
            Assert.Equal(new[] { new AnalyticsStorageActor.HeatmapCoordinate(0.25, 0.5) }, heatmap.Item.ToArray());
        }

        [Fact]
        public void Usb_polling_publishes_the_removable_drives()
        {
            var device = new PollingActor.USBDevice(512, "/media/usb", "STICK");
            var sub = PollingActor.startImpl(sys, FuncConvert.FromFunc<Unit, PollingActor.USBDevice[]>(_ => new[] { device }));
            var first = Subscribe(sub, out var inbox);
            var msg = first.Item.Length == 0 ? (PollingActor.PollingMsg)inbox.Receive(Wait) : first;
            Assert.Equal(new[] { device }, msg.Item);
        }
    }
}
