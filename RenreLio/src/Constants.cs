using System;
using System.Windows.Threading;

namespace RenreLio
{
    /// <summary>
    /// Shared file names, folder prefixes and XML element names used by the updater; changing a
    /// value here changes what is read from or written to disk.
    /// </summary>
    internal static class Constants
    {
        internal static readonly string ServerVersionXmlFile = "ServerVersion.xml";
        internal static readonly string LorveVioAssemblies = "LorveVioAssemblies";
        internal static readonly string TimeStamp = "TimeStamp";
        internal static readonly string ClientVersionXmlFile = "ClientVersion.xml";

        /// <summary>
        /// The updater's own executable and config are skipped when the backup is taken, so these
        /// names must match the deployed file names exactly.
        /// </summary>
        internal static readonly string UpdaterExeName = "Calranex.Central.AutoUpdater.exe";
        internal static readonly string UpdaterExeConfig = "Calranex.Central.AutoUpdater.exe.config";
        internal static readonly string MainApplicationExe = "Calranex.Central.exe";

        /// <summary>
        /// Prefix of the per-run backup folder created under the application root; the folder name
        /// continues with a timestamp.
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
    #region WPF Class
    /// <summary>
    /// Interaction logic for RenreLioWin.xaml
    /// </summary>
    public partial class RenreLioWin
    {
        private LorveVioUpdater updater;
        public RenreLioWin()
        {
            InitializeComponent();
            // The updater is created with the window so it can report progress to it and so the
            // close handlers can reach it.
            updater = new LorveVioUpdater(this);
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Reading .Value assumes the checkbox is never in the indeterminate state; a null
                // IsChecked would throw here and the application would not shut down.
                bool isChecked = startmainappcheckbox.IsChecked.Value;
                if (isChecked)
                {
                    Logging.WriteToLog(LogType.INFO, "main application start method called.");
                    // The main executable is expected to sit in the same folder as the updater.
                    System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + Constants.MainApplicationExe);
                    Logging.WriteToLog(LogType.INFO, "main application started");
                }
                // Shutdown runs only if starting the main application did not throw; on failure
                // the error is logged and the window stays open.
                System.Windows.Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void winClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Logging.WriteToLog(LogType.INFO, "updater window is closed.");
                // Closing through the title-bar button removes the backup folder first, so no
                // rollback copy remains after this path.
                updater.DeleteClientBackUpFolder();
                Logging.WriteToLog(LogType.INFO, "main application started");
                System.Windows.Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
    }
    #endregion
}
