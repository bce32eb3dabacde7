/*
 * Keeps one copy of the program running per GUID name. Main builds a SingleInstanceGuard from that
 * GUID. The first copy subscribes to new-instance notifications, enables them, then creates the
 * App and the MainWindow with the command-line arguments and runs it. A later copy passes its
 * arguments to the running one and exits. On exit, the panel's flag may launch an updater program.
 */
using System;

namespace LorveVio
{
    public sealed class App : System.Windows.Application
    {
        /// <summary>
        /// Set in Main just before Run. Mtx_OnNewInstance returns early while it is null.
        /// </summary>
        public static MainWindow CurrentWindow;

        /// <summary>
        /// Delegate built on the first notification and reused for later ones.
        /// </summary>
        static Action<string[]> act;

        public App()
        {
            Exit += AppExited;
        }

        #region Integration with Second Instance

        //STA tread required by the App Object
        [System.STAThread]
        public static void Main(string[] arg)
        {
            // 1. Calculate Unique ID for the Application
            System.Guid appGuid = new System.Guid(KStr.App_GUID);

            //Creating a Mutex with the unique ID

            using (SingleInstanceGuard mtx = new SingleInstanceGuard(appGuid))
            {

                //Check whether there is already another Instance running
                if (mtx.RunForFirstInstance())
                {
                    //Subscribe for the NewInstance Event
                    mtx.NewInstanceDetected += Mtx_OnNewInstance;
                    // Events are turned on before the window exists; notifications arriving in
                    // that gap are dropped by the null check in Mtx_OnNewInstance.
                    mtx.EnableRaisingEvents();
                    App app = new App();
                    App.CurrentWindow = new MainWindow(arg);
                    app.Run(App.CurrentWindow);
                                        
                }
                else
                {
                    try
                    {
                        // A failed hand-off is swallowed, so this copy just ends without showing a
                        // window.
                        mtx.SignalExistingInstance(arg);
                    }
                    catch { }
                }
            }
        }

        static void Mtx_OnNewInstance(object sender, ArgumentsEventArgs e)
        {
            if (CurrentWindow == null) return;

            if (act == null)
                act = new Action<string[]>(OnSecondAppStarted);
            // Dispatcher.Invoke runs the activation on the window's UI thread and blocks the
            // notifying thread until it finishes.
            CurrentWindow.Dispatcher.Invoke
                (act, new object[] { e.GetCurrentCommandLineArgs() });
        }

        private void AppExited(object sender, System.Windows.ExitEventArgs e)
        {
            try
            {
                // Content that is not a MainWindowPanel throws here and is swallowed, so the app
                // exits without launching anything.
                AldeLio.MainWindowPanel mainWindowPanel = (AldeLio.MainWindowPanel)App.CurrentWindow.Content;
                if (mainWindowPanel != null && mainWindowPanel.runAutoUpdater)
                {
                    System.Diagnostics.Process.Start(System.AppDomain.CurrentDomain.BaseDirectory + mainWindowPanel.updateExeName);
                }
            }
            catch(System.Exception er)
            { }
        }

        private static void OnSecondAppStarted(string[] strArray)
        {
            // The second copy's arguments are passed on, but ActivateMainWindow does not read
            // them.
            CurrentWindow.ActivateMainWindow(strArray);
        }

        #endregion
    }
}
