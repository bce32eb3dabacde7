/*
 * Hosts an AldeLio.MainWindowPanel as the window's whole content and hands the panel the window
 * itself. ActivateMainWindow brings the window back from minimized and to the front when another
 * copy of the program is started.
 */
namespace LorveVio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public sealed partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Left null by the parameterless constructor.
        /// </summary>
        private string[] arg;
        /// <summary>
        /// Builds the same panel as the args constructor but has no error handling, so a failure
        /// reaches the caller.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            AldeLio.MainWindowPanel mainWindowPanel = new AldeLio.MainWindowPanel(this);
            this.Content = mainWindowPanel;

        }

        /// <summary>
        /// Used by Main. If building the panel throws, the error is logged, the window opens without
        /// content and arg stays null.
        /// </summary>
        public MainWindow(string[] args)
        {

            try
            {
                InitializeComponent();
                AldeLio.MainWindowPanel mainWindowPanel = new AldeLio.MainWindowPanel(this);
                this.Content = mainWindowPanel;
                arg = args;

            }
            catch (System.Exception er)
            {
                // Only the message is logged, under the class and method names found by
                // reflection; the stack trace is lost.
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, er.Message);
            }

        }

        internal void ActivateMainWindow(string [] strArray)
        {
            try
            {
                // ShowActivated only affects how the window is first shown, so it does not stop
                // the Activate call below.
                App.CurrentWindow.ShowActivated = false;                
                this.Focusable = true;
                // A minimized window is restored to Normal first; a maximized one keeps its state.
                if (this.WindowState == System.Windows.WindowState.Minimized)
                this.WindowState = System.Windows.WindowState.Normal;
                this.Activate();
                // Any exception here is swallowed, so the second copy's request then has no
                // visible effect.
                this.Focus();

            }
            catch (System.Exception er)
            {
            }
        }
    }
}
