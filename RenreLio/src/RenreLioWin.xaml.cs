/*
 * Closes the updater window. The constructor binds a LorveVioUpdater to this window. The close
 * button starts the main application from the program folder when the checkbox is ticked, then
 * shuts down. The window's own close control deletes the client backup folder through the updater,
 * then shuts down. Either handler logs an exception, and Shutdown is then skipped.
 */
using System;

namespace RenreLio
{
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
            updater = new LorveVioUpdater(this);
        }

        private void btnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                bool isChecked = startmainappcheckbox.IsChecked.Value;
                if (isChecked)
                {
                    Logging.WriteToLog(LogType.INFO, "main application start method called.");
                    // The path is the base directory joined straight to the file name, so it
                    // relies on BaseDirectory ending with a separator.
                    System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + Constants.MainApplicationExe);
                    Logging.WriteToLog(LogType.INFO, "main application started");
                }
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
                // The backup folder is deleted before Shutdown; if deletion throws, the catch logs
                // it and the window stays open.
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
