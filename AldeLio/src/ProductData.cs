using System.Windows;

namespace AldeLio
{
    /// <summary>
    /// One row of the product details grid.
    /// </summary>
    public class ProductData
    {
        #region Members

        /// <summary>
        /// Visibility of the competitive differentiator bullet.
        /// </summary>
        private Visibility _canShowBulletComDiff;

        /// <summary>
        /// Competitive differentiator text.
        /// </summary>
        private string _competitiveDifferentiators;

        /// <summary>
        /// Visibility of the question bullet.
        /// </summary>
        private Visibility _canShowBulletQues;

        /// <summary>
        /// Question text.
        /// </summary>
        private string _questions;

        /// <summary>
        /// Visibility of the value proposition bullet.
        /// </summary>
        private Visibility _canShowBulletValuePro;

        /// <summary>
        /// Value proposition text.
        /// </summary>
        private string _valuePropositions;

        #endregion

        #region Properties

        /// <summary>
        /// CanShowBulletComDiff
        /// gets and sets the visibility of the competitive differentiator bullet.
        /// </summary>
        public Visibility CanShowBulletComDiff
        {
            get
            {
                return _canShowBulletComDiff;
            }
            set
            {
                // Visibility's default value is Visible, so a new row shows every bullet until the
                // page sets these from the text.
                _canShowBulletComDiff = value;
            }
        }

        /// <summary>
        /// CompetitiveDifferentiators
        /// gets and sets the competitive differentiator text.
        /// </summary>
        public string CompetitiveDifferentiators
        {
            get
            {
                return _competitiveDifferentiators;
            }
            set
            {
                // Padding rows hold an empty string here, not null, because the page compares
                // against string.Empty.
                _competitiveDifferentiators = value;
            }
        }

        /// <summary>
        /// CanShowBulletQues
        /// gets and sets the visibility of the question bullet.
        /// </summary>
        public Visibility CanShowBulletQues
        {
            get
            {
                return _canShowBulletQues;
            }
            set
            {
                // Set independently of the text; the page collapses it when the question text is
                // empty.
                _canShowBulletQues = value;
            }
        }

        /// <summary>
        /// Questions
        /// gets and sets the question text.
        /// </summary>
        public string Questions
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
        /// CanShowBulletValuePro
        /// gets and sets the visibility of the value proposition bullet.
        /// </summary>
        public Visibility CanShowBulletValuePro
        {
            get
            {
                return _canShowBulletValuePro;
            }
            set
            {
                // There is no change notification, so setting these after the grid has bound will
                // not refresh the displayed row.
                _canShowBulletValuePro = value;
            }
        }

        /// <summary>
        /// ValuePropositions
        /// gets and sets the value proposition text.
        /// </summary>
        public string ValuePropositions
        {
            get
            {
                return _valuePropositions;
            }
            set
            {
                _valuePropositions = value;
            }
        }

        #endregion
    }
}
