namespace AldeLio.ControlFactory
{
    /// <summary>
    /// Tag of a product item in the menu tree.
    /// </summary>
    public class MenuItemTag
    {
        #region Members

        /// <summary>
        /// Title of the product.
        /// </summary>
        private string _title;

        /// <summary>
        /// Id of the product.
        /// </summary>
        private string _id;

        #endregion

        #region Properties

        /// <summary>
        /// Title
        /// gets and sets the title of the product.
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// ID
        /// gets and sets the id of the product.
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion
    }
}
