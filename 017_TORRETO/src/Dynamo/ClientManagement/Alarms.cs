/*
 * Builds the alarm records that the client shows. It turns network export errors and low disk
 * space into Major alarms with user-facing text, exposes the daemon alarm descriptions and the
 * disk-full alarm, and removes alarms from a list by their btn value.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Collections = Microsoft.FSharp.Collections;
using System.Linq;

using DtAlarm = TORRETO.DynamoCore.Daemon.DaemonTypes.Alarm;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using DAC = TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Calculation;

namespace TORRETO.Dynamo.ClientManagement
{
  internal static partial class Alarms
  {
    /// <summary>
    /// Each read returns DaemonAlarmDescriptions, a map from a string key to a function that
    /// produces text for a given DaemonType.
    /// </summary>
    internal static FSharpMap<string, FSharpFunc<DAC.DaemonType, string>> alarmDescriptions =>
                                                                                                  DaemonAlarmDescriptions;

    /// <summary>
    /// F# list filtering returns a new list in the same order and leaves the input unchanged; every
    /// alarm whose btn equals alarmName is dropped, duplicates included.
    /// </summary>
    internal static FSharpList<Shared.Alarm> removeAlarm(string alarmName, FSharpList<Shared.Alarm> alarms) =>
      Collections.ListModule.Filter(
          FuncConvert.FromFunc((Shared.Alarm element) => element.btn != alarmName),
          alarms
      );

    /// <summary>
    /// The first matching case picks the message; a null directoryError matches none of the typed
    /// patterns and gets the unknown-error text.
    /// </summary>
    internal static Shared.Alarm networkExportFailed(Shared.DirectoryError directoryError) =>
      new Shared.Alarm(
        "Network Export Failed",
        Shared.Severity.Major,
        directoryError switch
        {
          Shared.DirectoryError dir when dir.IsFileNotFound => "The results file no longer exists.",

          Shared.DirectoryError dir when dir.IsDirectoryNotFound => "The network export location no longer exists. Select a new location from the settings page.",
          Shared.DirectoryError dir when dir.IsUnauthorizedAccess => "DYNAMICS Touch has insufficient privilege to access the network export location. Reselect the location from the settings page.",
          Shared.DirectoryError dir when dir.IsInvalidCredentials => "The user credentials entered for the network export are invalid. Please enter valid credentials.",
          Shared.DirectoryError dir when dir.IsNotOnNetwork => "The network export location is local and not on a network drive.",

          Shared.DirectoryError dir when dir.IsNetworkPathNotFound => "The network path was not found.",

          _ => "An unknown error ocurred while validating the network export settings."
        }
      );

        /// <summary>
        /// F0 rounds the space to a whole number, so 512.6 MB shows as "513 MB";
        /// collectionsRemaining is shown exactly as the caller passes it.
        /// </summary>
        internal static Shared.Alarm diskSpaceAlmostFull(double availableSpaceInMB, int collectionsRemaining) =>
            new Shared.Alarm(
                "Disk Space Almost Full",
                Shared.Severity.Major,
                $"Instrument disk space almost full. {availableSpaceInMB:F0} MB, or roughly {collectionsRemaining} collections worth of available space remain."
            );

    /// <summary>
    /// Each read returns DiskSpaceFullAlarm.
    /// </summary>
    internal static Shared.Alarm diskSpaceFull =>
                 DiskSpaceFullAlarm;
  }
}
