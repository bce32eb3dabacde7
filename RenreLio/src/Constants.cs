/*
 * Keeps file names, a backup folder prefix and setting and element names as static readonly
 * strings, so every place that uses one reads the same spelling. The values are plain text, and
 * nothing here checks that any of the named files or settings exist.
 */
namespace RenreLio
{
    internal static class Constants
    {
        internal static readonly string ServerVersionXmlFile = "ServerVersion.xml";
        internal static readonly string LorveVioAssemblies = "LorveVioAssemblies";
        internal static readonly string TimeStamp = "TimeStamp";
        internal static readonly string ClientVersionXmlFile = "ClientVersion.xml";

        /// <summary>
        /// TakeCurrentDirectoryBackup compares file names against this value and the config name
        /// below, ignoring case. Files matching either one are left out of a backup.
        /// </summary>
        internal static readonly string UpdaterExeName = "Calranex.Central.AutoUpdater.exe";
        internal static readonly string UpdaterExeConfig = "Calranex.Central.AutoUpdater.exe.config";
        internal static readonly string MainApplicationExe = "Calranex.Central.exe";

        /// <summary>
        /// Start of a backup folder's name: TakeCurrentDirectoryBackup joins RootDirectory, this
        /// prefix, the sanitized UTC time and a trailing backslash.
        /// </summary>
        internal static readonly string Backup = "Backup_";

        internal static readonly string AutoUpdater = "AutoUpdater";
        internal static readonly string AutoUpdaterPath = "AutoUpdaterPath";
        internal static readonly string AssemblyName = "AssemblyName";
        internal static readonly string AssemblyLocalPath = "AssemblyLocalPath";
        internal static readonly string BackupFolderName = "BackupFolderName";
        internal static readonly string RollBackTime = "RollBackTime";
        internal static readonly string FileVersion = "FileVersion";
        internal static readonly string FileBuildPart = "FileBuildPart";
        internal static readonly string FilePrivatePart = "FilePrivatePart";
        internal static readonly string LastWriteTimeUtc = "LastWriteTimeUtc";

        public static readonly string CalranexCentralLogFolderName = "CalranexCentralLogs";
    }
}
