using System.Collections.Generic; 


namespace AldeLio.Model
{
    /// <summary>
    /// Model for Category
    /// </summary>
    public class CategoryDetails
    {
        #region Members

        /// <summary>
        /// Name of Category
        /// </summary>
        private string _categoryName;

        /// <summary>
        /// Description of Category
        /// </summary>
        private string _categoryDescription;

        /// <summary>
        /// Url of Category
        /// </summary>
        private string _Url;

        /// <summary>
        /// Collection of Products
        /// </summary>
        private List<ProductDetails> _products;
        #endregion

        #region Properties

        /// <summary>
        /// CategoryName
        /// gets and sets the name of category.
        /// </summary>
        public string CategoryName
        {
            get
            {
                return _categoryName;
            }
            set
            {
                // No check is made; null or empty names are stored unchanged.
                _categoryName = value;
            }
        }

        /// <summary>
        /// CategoryDescription
        /// gets and sets the name of CategoryDescription.
        /// </summary>
        public string CategoryDescription
        {
            get
            {
                return _categoryDescription;
            }
            set
            {
                _categoryDescription = value;
            }
        }

        /// <summary>
        /// Url
        /// gets and sets the name of Url.
        /// </summary>
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                _Url = value;
            }
        }

        /// <summary>
        /// Products
        /// gets and sets the collection of Products.
        /// </summary>
        public List<ProductDetails> Products
        {
            get
            {
                // Products is never created here, so it is null until a list is assigned; check it
                // before enumerating.
                return _products;
            }
            set
            {
                // The assigned list is kept as is, so later changes by the caller show through
                // this property.
                _products = value;
            }
        } 
        #endregion
    }
}
