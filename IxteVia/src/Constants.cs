/*
 * Holds the program's shared strings as static read-only fields. Most are set by calling
 * TamperGuard.y with an integer argument; the rest are plain literals for type names, boolean
 * forms and catalogue file paths. The field initializers run once, in the order written, before
 * the class is first used, so every caller reads the same values. Because they are readonly fields
 * and not constants, callers read them at run time instead of having the values copied into their
 * own code.
 */
namespace IxteVia
{
    public static class Constants
    {
        public static readonly string ServerVersionXmlFile = TamperGuard.y(1907998035);

        public static readonly string LorveVioAssemblies = TamperGuard.y(1907998379);

        public static readonly string TimeStamp = TamperGuard.y(1907998343);

        public static readonly string ClientVersionXmlFile = TamperGuard.y(1907998359);

        public static readonly string UpdaterExeName = TamperGuard.y(1907998447);

        public static readonly string UpdaterExeConfig = TamperGuard.y(1907998419);

        /// <summary>
        /// Passes the same argument as UpdaterExeName, as OldUpdaterExeConfig does with
        /// UpdaterExeConfig, so each pair gets its value from an identical call.
        /// </summary>
        public static readonly string OldUpdaterExeName = TamperGuard.y(1907998447);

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

        /// <summary>
        /// Type names that WinBoxCommon.InitializeObject sets to an empty string.
        /// </summary>
        public static readonly string StringDataType = "String";

        public static readonly string StringArrayDataType = "String[]";

        /// <summary>
        /// Boolean forms that WinBoxCommon reads and writes.
        /// </summary>
        public static readonly string BooleanInDigitTrue = "1";

        /// <summary>
        /// Pairs with BooleanInDigitTrue; the digit forms and the True/False words below are two
        /// separate encodings of the same boolean.
        /// </summary>
        public static readonly string BooleanInDigitFalse = "0";

        public static readonly string BooleanForTrue = "True";

        public static readonly string BooleanForFalse = "False";

        /// <summary>
        /// Catalogue data files, relative to the application base directory.
        /// </summary>
        public static readonly string menuPath = "Resources/XML/Hierarchy.99_99.xml";

        /// <summary>
        /// Like menuPath, it is relative and uses forward slashes, so callers must join it to the
        /// base directory themselves.
        /// </summary>
        public static readonly string productPath = "Resources/XML/Products.xml";

        public static readonly string searchPath = "Resources/XML/Search.xml";
    }
}
