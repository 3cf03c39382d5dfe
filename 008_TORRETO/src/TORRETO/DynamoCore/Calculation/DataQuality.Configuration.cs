/*
 * Loads the data-quality configuration once, in the static constructor, from the configured file,
 * and keeps both the load result and the configuration in use, falling back to the default when
 * loading fails.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using TORRETO.DataQuality;
using static TORRETO.DataQuality.Configuration;
using static TORRETO.Common.Directories;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class DataQuality
    {
        static DataQuality()
        {
            loadedConfiguration = loadConfig(directories.DataQualityConfigFile);
            // The checked result is the loaded result as is, and only the checked one decides what
            // is used below.
            checkedConfiguration = loadedConfiguration;

            // An error result selects defaultConfiguration, so ResultValue is read only from a
            // successful load.
            configuration = checkedConfiguration.IsError
                ? defaultConfiguration
                    : checkedConfiguration.ResultValue;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TORRETO.DataQuality.Configuration.configuration configuration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpResult<TORRETO.DataQuality.Configuration.configuration, String> loadedConfiguration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpResult<TORRETO.DataQuality.Configuration.configuration, String> checkedConfiguration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Int32 initState;
    }
}
