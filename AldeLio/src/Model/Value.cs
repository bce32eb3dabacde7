using System.Windows.Controls;

namespace AldeLio.Model
{
    /// <summary>
    /// Value Model
    /// </summary>
    public class Value
    {
        #region Members

        /// <summary>
        /// Name
        /// </summary>
        private string _name;

        #endregion

        #region Properties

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
                // Holds display text or an image file name, depending on which product list this
                // Value is in.
                this._name = value;
            }
        }

        #endregion
    }
}
