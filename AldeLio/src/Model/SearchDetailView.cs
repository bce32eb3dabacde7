using System; 
using System.Windows.Controls;
using System.ComponentModel;


namespace AldeLio.Model
{
    /// <summary>
    /// Search Detail View Model
    /// </summary>
    public class SearchDetailView
    {
        #region Private Members

        /// <summary>
        /// Title
        /// </summary>
        private string _title;

        /// <summary>
        /// Description
        /// </summary>
        private string _description;

        /// <summary>
        /// ResultType
        /// </summary> 
        private string _type; 

        /// <summary>
        /// SearchedDescription
        /// </summary>
        private string _searchedDescription;

        /// <summary>
        /// ImageName
        /// </summary>
        private string _imageName;

        /// <summary>
        /// Tag
        /// </summary>
        private SearchDetails _tag;

        #endregion

        #region Properties

        /// <summary>
        /// Title
        /// gets and sets Title
        /// </summary>
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                // No check is made; null or empty titles are stored unchanged.
                this._title = value;
            }
        }

        /// <summary>
        /// Title
        /// gets and sets Description
        /// </summary>
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// Type
        /// gets and sets ResultType
        /// </summary>
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                // Free text; no allowed set of result types is enforced.
                this._type = value;
            }
        }

        /// <summary>
        /// SearchedDescription
        /// gets and sets SearchedDescription
        /// </summary>
        public string SearchedDescription
        {
            get
            {
                return this._searchedDescription;
            }
            set
            {
                // Stored independently of Description; nothing keeps the two in step.
                this._searchedDescription = value;
            }
        }

        /// <summary>
        /// ImageName
        /// gets and sets ImageName
        /// </summary>
        public string ImageName
        {
            get
            {
                return this._imageName;
            }
            set
            {
                this._imageName = value;
            }
        }

        /// <summary>
        /// Tag
        /// gets and sets Tag
        /// </summary>
        public SearchDetails Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                // Holds the SearchDetails the view was built from. Since it is a class, changes
                // made through either reference are seen by both.
                this._tag = value;
            }
        }

        #endregion
    }
}
