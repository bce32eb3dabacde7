using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Windows.Input;
using AldeLio.ControlFactory;
using AldeLio.Model;

namespace AldeLio
{
    /// <summary>
    /// Non-Editable View Page for Product Details.
    /// </summary>
    public partial class ProductDetailsPage : UserControl, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Store the product details.
        /// </summary>
        private ObservableCollection<ProductData> _productDataList;

        /// <summary>
        /// Represents the complete details of tagged object.
        /// </summary>
        private ControlFactory.MenuItemTag _menuItemTag = new ControlFactory.MenuItemTag();

        /// <summary>
        /// Text blocks of the grid cells, whose MaxWidth ResizeFonts adjusts.
        /// </summary>
        private List<TextBlock> _textBlocks = new List<TextBlock>();

        #endregion

        /// <summary>
        /// Constructor for ProductDetailsPage
        /// </summary>
        /// <param name="tagobj">Holds the tag of the selected menu item.</param>
        public ProductDetailsPage(ControlFactory.MenuItemTag tagobj)
        {
            try
            {
                InitializeComponent();
                this._productTitle.Text = tagobj.Title;
                this._productDataList = new ObservableCollection<ProductData>();
                this._menuItemTag = tagobj;
                // Loaded can fire again if the control is re-added to the tree; the row list, link
                // text and image strip are cleared before each refill.
                this.Loaded += new RoutedEventHandler(ProductDetails_Loaded);
                urlLink.Click += new RoutedEventHandler(urlLink_Click);

            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so the page may stay partly built.
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Process the url Link directly to the uri.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void urlLink_Click(object sender, RoutedEventArgs e)
        {
            // Tag is null until product data has loaded.
            if (urlLink.Tag != null)
            {
                string url = urlLink.Tag.ToString();
                Uri uri;
                // Only absolute http or https URLs are opened. Empty, relative or other-scheme
                // values are ignored without notice.
                if (!string.IsNullOrEmpty(url)
                    && Uri.TryCreate(url, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(uri.AbsoluteUri);
                }
            }
        }
        /// <summary>
        /// Function to retrieve product details for the current selected.
        /// </summary>
        private void ProductDetails_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                ValriRex.DataAccessService ds = new ValriRex.DataAccessService();

                // The ID is passed as text whatever its type on the tag.
                string strResult = ds.GetProductDetials(_menuItemTag.ID.ToString());

                if (!string.IsNullOrEmpty(strResult))
                {
                    // Malformed XML throws here; the outer catch logs it and the page keeps only
                    // its title.
                    XElement xmlResult = XElement.Parse(strResult);
                    // Each missing element or attribute becomes an empty string or list, so the
                    // Count calls below never see null. The fetch helpers never return null.
                    Model.ProductDetails objproduct = new Model.ProductDetails()
                    {
                        CompetitiveDifferentiators = FetchComptetiveDifferentialData(xmlResult.Element("CD")),
                        Questions = FetchQuestionsData(xmlResult.Element("Questions")),
                        ProductDescription = xmlResult.Element("Description") != null ? xmlResult.Element("Description").Value : string.Empty,
                        ProductName = xmlResult.Attribute("Name") != null ? xmlResult.Attribute("Name").Value : string.Empty,
                        ValuePropositions = FetchValueProductData(xmlResult.Element("VPs")),
                        ProductId = xmlResult.Attribute("ID") != null ? xmlResult.Attribute("ID").Value : string.Empty,
                        ProductUrl = xmlResult.Element("LearnMore") != null ? xmlResult.Element("LearnMore").Value : string.Empty,
                        Images = FetchProdImagesData(xmlResult.Element("Images"))
                    };

                    if (objproduct != null)
                    {
                        //point to the group of data that has maximum no of record.
                        int count = 0;
                        // Rows equal the longest of the three lists, so no item is dropped.
                        // Example: 4 differentiators, 2 questions and 5 value propositions give 5
                        // rows. The >= tests make ties pick a list of the same length.
                        if (objproduct.CompetitiveDifferentiators.Count >= objproduct.Questions.Count && objproduct.CompetitiveDifferentiators.Count >= objproduct.ValuePropositions.Count)
                        {
                            count = objproduct.CompetitiveDifferentiators.Count;
                        }
                        else if (objproduct.Questions.Count >= objproduct.CompetitiveDifferentiators.Count && objproduct.Questions.Count >= objproduct.ValuePropositions.Count)
                        {
                            count = objproduct.Questions.Count;
                        }
                        else
                        {
                            count = objproduct.ValuePropositions.Count;
                        }

                        //Load the records.
                        _productDataList.Clear();
                        // A row past the end of a shorter list gets empty text in that column.
                        // With 2 questions, rows 2 to 4 have a blank Questions cell.
                        for (int i = 0; i < count; i++)
                        {
                            ProductData objProdData = new ProductData();
                            //Conditional Statement to check whether any of the below 3 sections  does not have any value. ::START
                            objProdData.CompetitiveDifferentiators = objproduct.CompetitiveDifferentiators.Count > i ? objproduct.CompetitiveDifferentiators[i].Name : string.Empty;
                            // An empty string collapses the bullet, so a padding cell and an empty
                            // VP_ITEM both show no bullet.
                            objProdData.CanShowBulletComDiff = objProdData.CompetitiveDifferentiators != string.Empty ? Visibility.Visible : Visibility.Collapsed;

                            objProdData.Questions = objproduct.Questions.Count > i ? objproduct.Questions[i].Name : string.Empty;
                            objProdData.CanShowBulletQues = objProdData.Questions != string.Empty ? Visibility.Visible : Visibility.Collapsed;

                            objProdData.ValuePropositions = objproduct.ValuePropositions.Count > i ? objproduct.ValuePropositions[i].Name : string.Empty;
                            objProdData.CanShowBulletValuePro = objProdData.ValuePropositions != string.Empty ? Visibility.Visible : Visibility.Collapsed;
                            //Conditional Statement to check whether any of the below 3 sections  does not have any value. ::END

                            //Add the Item to data list.
                            _productDataList.Add(objProdData);
                        }

                        //Create the dynamic Grid.
                        this._dynamicGrid.DataContext = _productDataList;
                        // ItemsSource drives the rows. ProductData has no change notification, so
                        // rows must be complete before binding.
                        this._dynamicGrid.ItemsSource = _productDataList;

                        //Adding the hyperlink URL.
                        this.urlLink.Inlines.Clear();
                        this.urlLink.Inlines.Add(new InlineUIContainer()
                        {
                            Child = new TextBlock()
                            {
                                Text = objproduct.ProductUrl,
                                VerticalAlignment = VerticalAlignment.Center,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                            },
                        });

                        //Display the Description.
                        this._productDesc.Text = objproduct.ProductDescription;
                        // Tag holds the URL that the click handler opens; the link text is the
                        // separate TextBlock added above.
                        this.urlLink.Tag = objproduct.ProductUrl;

                        //Load the Images.
                        this._imageContainer.Children.Clear();
                        int imgIndex = 0;
                        foreach (Value value in objproduct.Images)
                        {
                            BitmapImage bitmap = new BitmapImage();
                            bitmap.BeginInit();
                            bitmap.UriSource = new Uri(@"Resources\Images\Product Images\" + value.Name, UriKind.RelativeOrAbsolute);

                            // Click handler reads element 0 as the zero-based image index and
                            // element 1 as the product, so this order must stay.
                            List<object> image = new List<object>()
                            {
                                imgIndex , objproduct
                            };

                            Image img = new Image()
                            {
                                Source = bitmap,
                                Margin = new Thickness(0, 0, 5, 0),
                                Tag = image
                            };


                            // EndInit must pair with BeginInit after UriSource is set; the bitmap
                            // is not usable before this call.
                            bitmap.EndInit();

                            // Load failures raise ImageFailed, whose handler does nothing, so the
                            // image simply stays blank.
                            img.ImageFailed += new EventHandler<ExceptionRoutedEventArgs>(ImageFailed);
                            img.MouseLeftButtonUp += new MouseButtonEventHandler(image_MouseLeftButtonUp);
                            img.MouseEnter += new MouseEventHandler(image_MouseEnter);
                            img.MouseLeave += new MouseEventHandler(image_MouseLeave);

                            //Add in stack panel.
                            this._imageContainer.Children.Add(img);
                            imgIndex++;
                        }

                        // Dynamically create more blank image stuff to adjust
                        // the completed 3 image container.
                        if (objproduct.Images.Count < 3)
                        {
                            // Pads the strip to three 110 by 110 transparent slots so the layout
                            // keeps three image widths. Example: 1 image adds 2 blanks; 3 or more
                            // add none.
                            for (int blankImgIndex = 0; blankImgIndex < 3 - objproduct.Images.Count; blankImgIndex++)
                            {
                                StackPanel sp = new StackPanel()
                                {
                                    Height = 110,
                                    Width = 110,
                                    Background = new SolidColorBrush(Colors.Transparent)
                                };
                                this._imageContainer.Children.Add(sp);
                            }
                        }

                        //Resizing of Page depending on the Size of window.
                        if (((MainWindowPanel)Application.Current.MainWindow.Content).IsMaximized)
                        {
                            // Starting sizes follow the window state at load. ResizeFonts later
                            // moves them by 5, matching the 25/20 and 19/14 gaps.
                            this._productTitle.FontSize = 25;
                            this._productDesc.FontSize = 19;
                        }
                        else if (!((MainWindowPanel)Application.Current.MainWindow.Content).IsMaximized)
                        {
                            this._productTitle.FontSize = 20;
                            this._productDesc.FontSize = 14;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// MouseLeaveEvent for Remove Mouse Hand from Image.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void image_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The cursor is set on the whole page, not on the image.
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// MouseEnterEvent for Adding Mouse Hand to Image.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// If Image is failing to load, not Image.Source = bitmap not a member of system.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        /// <summary>
        /// OnMouseClick Event for Selecting the Image from the array.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //Initiatize or Store the product Object and Index Value of Image.
            Image img = sender as Image;
            List<object> image = img.Tag as List<object>;
            Model.ProductDetails p = image[1] as Model.ProductDetails;
            // ImageId is written on the shared product object just before the carousel is filled
            // from it, so each click overwrites it.
            p.ImageId = Convert.ToInt32(image[0]);

            //Overlay and Carousal initialization are done here.
            ControlFactory.VITCarousel vit = new ControlFactory.VITCarousel();
            // Clearing first keeps a single carousel in the overlay across clicks.
            this._overlayContainer.Children.Clear();
            this._overlayContainer.Children.Add(vit);                       //Adding Carousal.
            vit.AddImagesInCarousel(p);
            this._overlayGrid.Visibility = Visibility.Visible;              //Enabling Overlay.
            // Focus is needed so Escape raises KeyUp on the overlay grid.
            this._overlayGrid.Focus();                                      //Setting Focus.
        }

        /// <summary>
        /// User Selection of competitive Information from xml data.
        /// </summary>
        /// <param name="CompetitiveDifferentialElement">Element containing xml data for competitive information.</param>
        private List<Value> FetchComptetiveDifferentialData(System.Xml.Linq.XElement CompetitiveDifferentialElement)
        {
            List<Value> CompetitiveDifferentialitems = new List<Value>();
            try
            {
                if (CompetitiveDifferentialElement != null && CompetitiveDifferentialElement.Elements("VP_ITEM").Count() > 0)
                {
                    CompetitiveDifferentialitems.AddRange(CompetitiveDifferentialElement.Elements("VP_ITEM").
                    Select<XElement, Value>(item =>
                    {
                        Value p = new Value();
                        // XElement.Value already decodes entities, so a literal "&quot;" remains
                        // only when the source text was encoded twice.
                        p.Name = item.Value.Replace("&quot;", "\"");
                        return p;
                    }));
                }
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return CompetitiveDifferentialitems;
        }

        /// <summary>
        /// User Selection of Product Data information from xml data.
        /// </summary>
        /// <param name="ProductDataItemElement">Element containing xml data for Product information.</param>
        private List<Value> FetchValueProductData(System.Xml.Linq.XElement ProductDataItemElement)
        {
            List<Value> ValuePropositionsitems = new List<Value>();
            try
            {
                if (ProductDataItemElement != null && ProductDataItemElement.Elements("VP_ITEM").Count() > 0)
                {
                    ValuePropositionsitems.AddRange(ProductDataItemElement.Elements("VP_ITEM").
                    Select<XElement, Value>(item =>
                    {
                        Value p = new Value();
                        p.Name = item.Value.Replace("&quot;", "\"");
                        return p;
                    }));
                }
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return ValuePropositionsitems;
        }

        /// <summary>
        /// User Selection of Questions information from xml data.
        /// </summary>
        /// <param name="QuestionsElement">Element containing xml data for Questions.</param>
        private List<Value> FetchQuestionsData(System.Xml.Linq.XElement QuestionsElement)
        {
            List<Value> Questionsitems = new List<Value>();
            try
            {
                if (QuestionsElement != null && QuestionsElement.Elements("VP_ITEM").Count() > 0)
                {
                    Questionsitems.AddRange(QuestionsElement.Elements("VP_ITEM").
                    Select<XElement, Value>(item =>
                    {
                        Value p = new Value();
                        p.Name = item.Value.Replace("&quot;", "\"");
                        return p;
                    }));
                }
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return Questionsitems;
        }

        /// <summary>
        /// User Selection of Product Image Data information from xml data.
        /// </summary>
        /// <param name="ProductImageElement">Element containing xml data for Product Images.</param>
        private List<Value> FetchProdImagesData(System.Xml.Linq.XElement ProductImageElement)
        {
            List<Value> prodImageInfo = new List<Value>();
            try
            {
                if (ProductImageElement != null && ProductImageElement.Elements("Image").Count() > 0)
                {
                    prodImageInfo.AddRange(ProductImageElement.Elements("Image").
                    Select<XElement, Value>(image =>
                    {
                        Value i = new Value();
                        // An Image without a Name attribute throws here. The catch logs it, and
                        // the returned list then lacks at least that image.
                        i.Name = image.Attribute("Name").Value;
                        return i;
                    }));
                }
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return prodImageInfo;
        }

        /// <summary>
        /// Function to close the View for overlay.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">Routed event arguments.</param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Hides the overlay, but the carousel stays in the container until the next image
            // click clears it.
            _overlayGrid.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Function to close the View for mouse event on overlay.
        /// </summary>
        /// <param name="sender">Object Sender</param>
        /// <param name="e">KeyButton arguments.</param>
        private void _grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Reaches this grid only while it has focus, which the image click gives it.
            if (e.Key.Equals(Key.Escape))
            {
                _overlayGrid.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Resize Font in Content Board on Event Call from above.
        /// </summary>
        /// <param name="isMaximized">Maximization boolean flag.</param>
        public void ResizeFonts(bool isMaximized)
        {
            // Sizes shift by 5 relative to their current value, so calls must alternate between
            // true and false. Example: title 20 goes to 25 and back to 20.
            if (isMaximized)
            {
                this._productTitle.FontSize = this._productTitle.FontSize + 5;
                this._productDesc.FontSize = this._productDesc.FontSize + 5;
                this._dynamicGrid.FontSize = this._dynamicGrid.FontSize + 5;

                foreach (var textBlock in _textBlocks)
                {
                    // The bounds keep widths on the 280 and 380 pair set on load. 280 grows to
                    // 380, and 380 does not grow further.
                    if (textBlock.MaxWidth < 380)
                    {
                        textBlock.MaxWidth = textBlock.MaxWidth + 100;
                    }
                }
            }
            //collapse the column here.
            else
            {
                this._productTitle.FontSize = this._productTitle.FontSize - 5;
                this._productDesc.FontSize = this._productDesc.FontSize - 5;
                this._dynamicGrid.FontSize = this._dynamicGrid.FontSize - 5;

                foreach (var textBlock in _textBlocks)
                {
                    // 380 shrinks to 280, and 280 does not shrink further.
                    if (textBlock.MaxWidth > 280)
                    {
                        textBlock.MaxWidth = textBlock.MaxWidth - 100;
                    }
                }
            }
        }

        /// <summary>
        /// Called when text block gets unloaded 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs</param>
        private void textBlock_Unloaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            // Only the Questions column wires this handler. Remove does nothing if the block is
            // absent.
            this._textBlocks.Remove(textBlock);
        }

        /// <summary>
        /// Called when text block gets loaded 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs</param>
        private void textBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            // Each cell text block is registered so ResizeFonts can adjust its MaxWidth.
            _textBlocks.Add(textBlock);

            // Assumes the main window's content is a MainWindowPanel; otherwise the cast throws,
            // and there is no catch here.
            if (((MainWindowPanel)Application.Current.MainWindow.Content).IsMaximized)
            {
                // Sets absolute values, 18 and 380 maximized or 13 and 280 otherwise, which
                // ResizeFonts then shifts by 5 and 100.
                this._dynamicGrid.FontSize = 18;
                textBlock.MaxWidth = 380;
            }

            else if (!((MainWindowPanel)Application.Current.MainWindow.Content).IsMaximized)
            {
                this._dynamicGrid.FontSize = 13;
                textBlock.MaxWidth = 280;
            }
        }

        /// <summary>
        /// Forces a garbage collection when the page is disposed.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Releases nothing itself; it blocks until a full collection and pending finalizers
            // finish.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
