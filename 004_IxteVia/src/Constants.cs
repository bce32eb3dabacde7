namespace IxteVia
{
    /// <summary>
    /// Each value is fetched from TamperGuard.y once, when the type is first used. If any call
    /// throws, every later access to Constants throws TypeInitializationException for the rest of
    /// the app domain. Being readonly rather than const, the values are read at run time, not
    /// copied into calling assemblies.
    /// </summary>
    public static class Constants
    {
        public static readonly string ServerVersionXmlFile = TamperGuard.y(1907998035);

        public static readonly string LorveVioAssemblies = TamperGuard.y(1907998379);

        public static readonly string TimeStamp = TamperGuard.y(1907998343);

        public static readonly string ClientVersionXmlFile = TamperGuard.y(1907998359);

        public static readonly string UpdaterExeName = TamperGuard.y(1907998447);

        public static readonly string UpdaterExeConfig = TamperGuard.y(1907998419);

        /// <summary>
        /// Passes the same key as UpdaterExeName.
        /// </summary>
        public static readonly string OldUpdaterExeName = TamperGuard.y(1907998447);

        /// <summary>
        /// Passes the same key as UpdaterExeConfig.
        /// </summary>
        public static readonly string OldUpdaterExeConfig = TamperGuard.y(1907998419);

        public static readonly string MainApplicationExe = TamperGuard.y(1907998264);

        public static readonly string Backup = TamperGuard.y(1907998224);

        public static readonly string AutoUpdater =  TamperGuard.y(1907998306);

        public static readonly string AutoUpdaterPath = TamperGuard.y(1907998320);

        public static readonly string AssemblyName = TamperGuard.y(1907998282);

        public static readonly string AssemblyLocalPath = TamperGuard.y(1907998303);

        public static readonly string AutoUpdaterConfigFilePath = TamperGuard.y(1907998647);

        public static readonly string RollBackTime = TamperGuard.y(1907998615);

        public static readonly string BackupFolderName = TamperGuard.y(1907998692);

        public static readonly string FileVersion = TamperGuard.y(1907998717);

        public static readonly string FileBuildPart = TamperGuard.y(1907998675);

        public static readonly string CalranexCentralLogFolderName = TamperGuard.y(1907998503);

        public static readonly string UpdateAlertMessage = TamperGuard.y(1907998520);

        public static readonly string UpdateAlertDialogTitle = TamperGuard.y(1907998545);
    }
}
