using System; 
using System.Windows.Controls;
using System.ComponentModel;


namespace AldeLio.Model
{
    /// <summary>
    /// Serach Details Model
    /// </summary>
    public class SearchDetails
    {
        #region Private members

        /// <summary>
        /// Type
        /// </summary>
        private string _type;

        /// <summary>
        /// Id
        /// </summary>
        private string _id;

        /// <summary>
        /// Name
        /// </summary>
        private string _name;

        /// <summary>
        /// ImageName
        /// </summary>
        private string _imageName;

        /// <summary>
        /// Description
        /// </summary>
        private string _description;

        #endregion

        #region Properties


        /// <summary>
        /// Type
        /// gets and sets Search Type.
        /// </summary>
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                // Free text; no set of allowed types is enforced here.
                this._type = value;
            }
        }

        /// <summary>
        /// Id
        /// gets and sets Id.
        /// </summary>
        public string Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // Kept as a string, so no numeric parsing or range check happens.
                this._id = value; 
            }
        }

        /// <summary>
        /// Name
        /// gets and sets Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// ImageName
        /// gets and sets Image Name.
        /// </summary>
        public string ImageName
        {
            get
            {
                return this._imageName;
            } 
            set
            {
                // Holds only a name; nothing here loads or checks an image.
                this._imageName = value;
            }
        }

        /// <summary>
        /// Description
        /// gets and sets Description of the Object.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // May be null; nothing here supplies a default.
                _description = value;
            }
        }

        #endregion

    }
}
