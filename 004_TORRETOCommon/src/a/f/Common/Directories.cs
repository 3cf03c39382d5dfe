using System;
using System.IO;
using System.Reflection;

namespace a.f.Common
{
    /// <summary>
    /// Startup code of the Directories module (written new, from its caller
    /// TORRETO.Common.Directories.directories): holds the one AppDirectories instance. A desktop
    /// install keeps app data and the alive file under the user's local app data, and documents
    /// under the user's documents folder; the base folders are created here so the paths that
    /// join onto them work.
    /// </summary>
    internal static class Directories
    {
        internal static readonly TORRETO.Common.Directories.AppDirectories ab = makeDirectories();

        internal static string makeBase(Environment.SpecialFolder folder)
        {
            string baseDir = Path.Combine(Environment.GetFolderPath(folder, Environment.SpecialFolderOption.Create), "DYNAMO");
            global::System.IO.Directory.CreateDirectory(baseDir);
            return baseDir;
        }

        internal static TORRETO.Common.Directories.AppDirectories makeDirectories()
        {
            string appData = makeBase(Environment.SpecialFolder.LocalApplicationData);
            return new TORRETO.Common.Directories.AppDirectories
            {
                logger = new NLog.FSharp.Logger("TORRETO.Common.Directories"),
                assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                installType = TORRETO.Common.Directories.InstallationType.Desktop,
                appDataDirectory = appData,
                documentsDirectory = makeBase(Environment.SpecialFolder.MyDocuments),
                aliveFileDirectory = appData
            };
        }
    }
}
