/*
 * Runs an actor that keeps export settings in a shared mutable config object, which is captured by
 * the handler and mutated in place for each message. Each message sets one field. The whole config
 * XML is then written to a file and the updated settings are sent to a publisher actor. A change
 * of network location also sends a validation request to the export actor. The message records
 * form a closed set with a total ordering: first by case, then by payload.
 */
using Akka.Event;
using Akkling;
using TORRETO.Common;
using Microsoft.FSharp.Core;
using System;
using System.IO;
using static TORRETO.Dynamo.Management.XML.Config;

namespace TORRETO.Dynamo.Management.Export;

public static partial class ExportSettingsActor
{
    public abstract record ExportSettingsActorMsg : IComparable<ExportSettingsActorMsg>
    {
        /// <summary>
        /// Gives each message case a fixed rank, so that CompareTo can order messages of different
        /// cases by subtracting ranks. For example, NetworkExportEnabled (0) against
        /// USBExportEnabled (3) gives -3.
        /// </summary>
        internal abstract int Tag { get; }

        public record NetworkExportEnabled(bool Item) : ExportSettingsActorMsg { internal override int Tag => 0; }
        public record AutoDeleteAfterNetworkExport(bool Item) : ExportSettingsActorMsg { internal override int Tag => 1; }
        /// <summary>
        /// A None credential pair means the stored username and encrypted password are left as they
        /// are, and only the location changes.
        /// </summary>
        public record NetworkExportLocation(string location, FSharpOption<Tuple<string, string>> usernameAndPassword) : ExportSettingsActorMsg { internal override int Tag => 2; }
        public record USBExportEnabled(bool Item) : ExportSettingsActorMsg { internal override int Tag => 3; }
        public record AutoDeleteAfterUSBExport(bool Item) : ExportSettingsActorMsg { internal override int Tag => 4; }
        public record MobileExportEnabled(bool Item) : ExportSettingsActorMsg { internal override int Tag => 5; }
        public record AutoDeleteAfterMobileExport(bool Item) : ExportSettingsActorMsg { internal override int Tag => 6; }
        public record MobileEnabled(bool enabled) : ExportSettingsActorMsg { internal override int Tag => 7; }
        public record SizeAsDiameter(bool Item) : ExportSettingsActorMsg { internal override int Tag => 8; }

        public int CompareTo(ExportSettingsActorMsg other)
        {
            // Any message sorts after null.
            if (other is null) return 1;
            if (Tag != other.Tag) return Tag - other.Tag;

            // Location messages are ordered ordinally by path, then by credentials, since they
            // carry no flag.
            if (this is NetworkExportLocation left && other is NetworkExportLocation right)
            {
                var byLocation = string.CompareOrdinal(left.location, right.location);
                return byLocation != 0 ? byLocation : CompareCredentials(left.usernameAndPassword, right.usernameAndPassword);
            }

            // Same-case flag messages order false before true. FlagOf's fallback of false is only
            // reached for location messages, and those have already returned above.
            return FlagOf(this).CompareTo(FlagOf(other));
        }

        /// <summary>
        /// F# None is represented as null, so a missing credential pair sorts before any present
        /// one. Present pairs compare ordinally by username first, then by password.
        /// </summary>
        private static int CompareCredentials(FSharpOption<Tuple<string, string>> x, FSharpOption<Tuple<string, string>> y)
        {
            if (x is null) return y is null ? 0 : -1;
            if (y is null) return 1;
            var byUsername = string.CompareOrdinal(x.Value.Item1, y.Value.Item1);
            return byUsername != 0 ? byUsername : string.CompareOrdinal(x.Value.Item2, y.Value.Item2);
        }

        private static bool FlagOf(ExportSettingsActorMsg msg) => msg switch
        {
            NetworkExportEnabled m => m.Item,
            AutoDeleteAfterNetworkExport m => m.Item,
            USBExportEnabled m => m.Item,
            AutoDeleteAfterUSBExport m => m.Item,
            MobileExportEnabled m => m.Item,
            AutoDeleteAfterMobileExport m => m.Item,
            MobileEnabled m => m.enabled,
            SizeAsDiameter m => m.Item,
            _ => false
        };
    }

    internal static class Private
    {
        /// <summary>
        /// Shorthand for the do-nothing effect that every branch returns.
        /// </summary>
        private static Actors.Effect<ExportSettingsActorMsg> Ignore => Actors.ActorEffect<ExportSettingsActorMsg>.Ignore;

        /// <summary>
        /// Handles one message, then returns a recursive call to itself, so the next message is
        /// handled with the same context, actors, config object and file path.
        /// </summary>
        internal static Actors.Effect<ExportSettingsActorMsg> handleMessages(Actors.Actor<ExportSettingsActorMsg> ctx, ActorRefs.IActorRef<ExportSettings> publisher, ActorRefs.IActorRef<ExportActor.ExportActorMsg> export, DynamoConfig config, string path)
            => ComputationExpressions.actor.Bind(ctx.Receive(), FSharpFunc<ExportSettingsActorMsg, Actors.Effect<ExportSettingsActorMsg>>.FromConverter(msg =>
            {
                // Every time we modify the config we want it saved to file.
                Actors.Effect<ExportSettingsActorMsg> saveConfig()
                {
                    // A failed write is only logged and never stops the actor. The settings are
                    // still published even when the file is stale.
                    try
                    {
                        File.WriteAllText(path, config.Xml);
                        return Ignore;
                    }
                    catch (Exception e)
                    {
                        var message = $"Failed to write to config file: {e}";
                        ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                        return Ignore;
                    }
                }

                // Only the location case replaces this default, adding its validation request.
                Actors.Effect<ExportSettingsActorMsg> effect = Ignore;

                switch (msg)
                {
                    case ExportSettingsActorMsg.NetworkExportEnabled(var b):
                        config.ExportSettings.NetworkExportEnabled = b;
                        break;
                    case ExportSettingsActorMsg.AutoDeleteAfterNetworkExport(var b):
                        config.ExportSettings.AutoDeleteAfterNetworkExport = b;
                        break;
                    case ExportSettingsActorMsg.NetworkExportLocation(var l, var usernameAndPassword):
                        config.ExportSettings.NetworkExportLocation = l;

                        // Null here is F# None, so credentials are updated only when a pair is
                        // supplied.
                        if (usernameAndPassword != null)
                        {
                            config.ExportSettings.NetworkExportUsername = usernameAndPassword.Value.Item1;
                            // The password is kept only in encrypted base64 form. The username is
                            // stored as given.
                            config.ExportSettings.NetworkExportPasswordEnc = Encryption.encryptStringToBase64(usernameAndPassword.Value.Item2);
                        }

                        // The validation request is combined ahead of the common save-and-publish
                        // step below, so it forms part of this message's effect.
                        effect = ComputationExpressions.actor.Combine(Ignore, FSharpFunc<Unit, Actors.Effect<ExportSettingsActorMsg>>.FromConverter(_ =>
                        {
                            // The request carries only the location string. Both the reply target
                            // and the credentials are passed as None (null), and there is no
                            // sender.
                            export.Tell(ExportActor.ExportActorMsg.NewValidateNetworkExportLocation(new NetworkLocationInfo<string, FSharpOption<ActorRefs.IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>(l, null, null)), Akka.Actor.ActorRefs.NoSender);
                            return Ignore;
                        }));
                        break;
                    case ExportSettingsActorMsg.USBExportEnabled(var b):
                        config.ExportSettings.USBExportEnabled = b;
                        break;
                    case ExportSettingsActorMsg.AutoDeleteAfterUSBExport(var b):
                        config.ExportSettings.AutoDeleteAfterUSBExport = b;
                        break;
                    case ExportSettingsActorMsg.MobileExportEnabled(var b):
                        config.ExportSettings.MobileExportEnabled = b;
                        break;
                    case ExportSettingsActorMsg.AutoDeleteAfterMobileExport(var b):
                        config.ExportSettings.AutoDeleteAfterMobileExport = b;
                        break;
                    case ExportSettingsActorMsg.MobileEnabled(var enabled):
                        config.ExportSettings.MobileEnabled = enabled;
                        break;
                    case ExportSettingsActorMsg.SizeAsDiameter(var b):
                        config.ExportSettings.SizeAsDiameter = b;
                        break;
                }

                // Config change complete so perform side effects and continue.
                return ComputationExpressions.actor.Combine(effect, FSharpFunc<Unit, Actors.Effect<ExportSettingsActorMsg>>.FromConverter(_ =>
                {
                    // Runs for every message case, including cases the switch does not match, so
                    // the file and subscribers always see the current config after each message.
                    saveConfig();
                    // Subscribers get the settings object held by the config, after this message's
                    // change has been applied.
                    publisher.Tell(config.ExportSettings, Akka.Actor.ActorRefs.NoSender);
                    return handleMessages(ctx, publisher, export, config, path);
                }));
            }));
    }
}
