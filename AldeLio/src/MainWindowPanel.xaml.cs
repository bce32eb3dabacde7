using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using IxteVia;
using AldeLio.ControlFactory;

namespace AldeLio
{
    /// <summary>
    /// Content of the main window: the product menu on the left, the chosen product on the right.
    /// </summary>
    public partial class MainWindowPanel : UserControl
    {
        #region Public Members

        /// <summary>
        /// Set when the user agrees to update; the application starts the updater on exit.
        /// </summary>
        public bool runAutoUpdater;

        /// <summary>
        /// File name of the updater, relative to the program folder.
        /// </summary>
        public string updateExeName;

        #endregion

        #region Private Members

        /// <summary>
        /// The window this panel fills.
        /// </summary>
        private Window _window;

        /// <summary>
        /// Whether the window was maximized at its last state change.
        /// </summary>
        private bool _isMaximized;

        /// <summary>
        /// The product page on display.
        /// </summary>
        private ProductDetailsPage _productDetailsPage;

        #endregion

        /// <summary>
        /// Constructor for MainWindowPanel
        /// </summary>
        /// <param name="window">The window this panel fills.</param>
        public MainWindowPanel(Window window)
        {
            try
            {
                InitializeComponent();
                this._window = window;
                this._isMaximized = window.WindowState == WindowState.Maximized;
                window.StateChanged += new EventHandler(Window_StateChanged);
                this.Loaded += new RoutedEventHandler(MainWindowPanel_Loaded);
                AddMenuItems(this._menuTree.Items, new MenuCreationHelper().GetXElement());
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Gets whether the window is maximized.
        /// </summary>
        public bool IsMaximized
        {
            get
            {
                return _isMaximized;
            }
        }

        /// <summary>
        /// Adds one tree item per child element, nested as in the menu file.
        /// </summary>
        /// <param name="items">Items to add to.</param>
        /// <param name="parent">Element whose children are added.</param>
        private void AddMenuItems(ItemCollection items, XElement parent)
        {
            foreach (XElement element in parent.Elements())
            {
                TreeViewItem item = new TreeViewItem() { Header = (string)element.Attribute("Name") };

                // Only products carry an ID; choosing one of them opens its page.
                if (element.Attribute("ID") != null)
                {
                    item.Tag = new MenuItemTag() { Title = (string)element.Attribute("Name"), ID = element.Attribute("ID").Value };
                }

                AddMenuItems(item.Items, element);
                items.Add(item);
            }
        }

        /// <summary>
        /// Shows the chosen product in place of the previous one.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void _menuTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                TreeViewItem item = e.NewValue as TreeViewItem;
                MenuItemTag tag = item == null ? null : item.Tag as MenuItemTag;
                if (tag != null)
                {
                    if (this._productDetailsPage != null)
                    {
                        ((IDisposable)this._productDetailsPage).Dispose();
                    }

                    this._productDetailsPage = new ProductDetailsPage(tag);
                    this._contentBoard.Content = this._productDetailsPage;
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Resizes the page's fonts when the window is maximized or leaves that state.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            try
            {
                bool isMaximized = this._window.WindowState == WindowState.Maximized;

                // ResizeFonts moves the sizes by a step, so it is called only when the state flips.
                if (isMaximized != this._isMaximized)
                {
                    this._isMaximized = isMaximized;
                    if (this._productDetailsPage != null)
                    {
                        this._productDetailsPage.ResizeFonts(isMaximized);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Offers the update once the window is shown, when the server has another version.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void MainWindowPanel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (WinBoxCommon.DisableUpdates)
                {
                    return;
                }

                XElement serverVersion = WcfProxyClient.GetServerVersionXML();
                if (serverVersion != null)
                {
                    XElement clientVersion = XElement.Load(WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile);
                    if ((string)serverVersion.Attribute(Constants.TimeStamp) != (string)clientVersion.Attribute(Constants.TimeStamp)
                        && MessageBox.Show(Constants.UpdateAlertMessage, Constants.UpdateAlertDialogTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        this.runAutoUpdater = true;
                        this.updateExeName = Constants.UpdaterExeName;
                        this._window.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
    }
}
