using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using AldeLio.Model;

namespace AldeLio.ControlFactory
{
    /// <summary>
    /// Carousel of a product's images, shown in the overlay of the product details page.
    /// </summary>
    public partial class VITCarousel : UserControl
    {
        #region Private Members

        /// <summary>
        /// The product whose images are shown; its ImageId is the image on display.
        /// </summary>
        private ProductDetails _product;

        #endregion

        /// <summary>
        /// Constructor for VITCarousel
        /// </summary>
        public VITCarousel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the product's image at its ImageId.
        /// </summary>
        /// <param name="product">Product whose images are shown.</param>
        public void AddImagesInCarousel(ProductDetails product)
        {
            _product = product;
            ShowImage(0);
        }

        /// <summary>
        /// Steps the image on display, wrapping round at either end of the product's images.
        /// </summary>
        /// <param name="step">How far to step: -1, 0 or 1.</param>
        private void ShowImage(int step)
        {
            try
            {
                int count = _product.Images.Count;
                _product.ImageId = (_product.ImageId + step + count) % count;

                // The same relative path the details page loads its image strip from.
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(@"Resources\Images\Product Images\" + _product.Images[_product.ImageId].Name, UriKind.RelativeOrAbsolute);
                bitmap.EndInit();
                this._carouselImage.Source = bitmap;
            }
            catch (Exception ex)
            {
                IxteVia.Logging.WriteToLog(IxteVia.LogType.All, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Shows the previous image.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void previousBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowImage(-1);
        }

        /// <summary>
        /// Shows the next image.
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event arguments.</param>
        private void nextBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowImage(1);
        }
    }
}
