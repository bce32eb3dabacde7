using System.Collections.Generic; 


namespace AldeLio.Model
{
    /// <summary>
    /// Model Product Details
    /// </summary>
    public class ProductDetails
    {
        #region Members
        /// <summary>
        /// ProductId
        /// </summary>
        private string _productId;

        /// <summary>
        /// Product Name
        /// </summary>
        private string _productName;
        
        /// <summary>
        /// Product Description
        /// </summary>
        private string _productDescription;

        /// <summary>
        /// List of Value properties
        /// </summary>
        private List<Value> _valuePropositions;

        /// <summary>
        /// List of Competitive Differential
        /// </summary>
        private List<Value> _competitiveDifferentiators;

        /// <summary>
        /// List of Question
        /// </summary>
        private List<Value> _questions;

        /// <summary>
        /// Product Image Id
        /// </summary>
        private int _imageId;

        /// <summary>
        /// Product Url
        /// </summary>
        private string _productUrl;

        /// <summary>
        /// Product Images.
        /// </summary>
        private List<Value> _images;


        #endregion

        #region Properties


        /// <summary>
        /// ProductId
        /// gets and sets product id.
        /// </summary>
        public string ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                // Kept as text. The details page stores an empty string when the ID attribute is
                // absent.
                _productId = value;
            }
        }

        /// <summary>
        /// ProductName
        /// gets and sets product name.
        /// </summary>
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                _productName = value;
            }
        }

        /// <summary>
        /// ProductDescription
        /// gets and sets the product description.
        /// </summary>
        public string ProductDescription
        {
            get
            {
                return this._productDescription;
            }
            set
            {
                _productDescription = value;
            }
        }

        /// <summary>
        /// ValueProducts
        /// gets and sets the list of value property.
        /// </summary>
        public List<Value> ValuePropositions
        {
            get
            {
                // All list properties are null until assigned. The details page always assigns
                // empty lists rather than null when data is missing.
                return _valuePropositions;
            }
            set
            {
                _valuePropositions = value;
            }
        }

        /// <summary>
        /// CompetitiveDifferentiators
        /// gets and sets the list of competitive Differentiators.
        /// </summary>
        public List<Value> CompetitiveDifferentiators
        {
            get
            {
                return _competitiveDifferentiators;
            }
            set
            {
                _competitiveDifferentiators = value;
            }
        }

        /// <summary>
        /// Questions
        /// gets and sets the list of Questions.
        /// </summary>
        public List<Value> Questions
        {
            get
            {
                return _questions;
            }
            set
            {
                _questions = value;
            }
        }

        /// <summary>
        /// ImageId
        /// gets and sets the Image id
        /// </summary>
        public int ImageId
        {
            get
            {
                return _imageId;
            }
            set
            {
                // The details page sets this to the zero-based position of the clicked image in
                // Images just before filling the carousel from this object.
                _imageId = value;
            }
        }

        /// <summary>
        /// ProductUrl
        /// gets and sets the Product Url.
        /// </summary>
        public string ProductUrl
        {
            get
            {
                return _productUrl;
            }
            set
            {
                _productUrl = value;
            }
        }

        /// <summary>
        /// Images
        /// gets and sets List of Images.
        /// </summary>
        public List<Value> Images
        {
            get
            {
                // Order matters because ImageId indexes into this list. Each Name is a file name
                // joined to a relative images folder by the details page.
                return _images;
            }
            set
            {
                _images = value;
            }
        }
        #endregion
    }
}
