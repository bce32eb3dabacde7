namespace ValriRex
{
    /// <summary>
    /// Holds the stored procedure names used by ReadFromDatabase.
    /// </summary>
    public class SpName
    {
        public SpName() { }

        /// <summary>
        /// The stored procedure that returns the menu details.
        /// </summary>
        public static string UspCalranexMenuDetails = "uspCalranexMenuDetails";

        /// <summary>
        /// The stored procedure that returns the product details.
        /// </summary>
        public static string UspCalranexProductDetails = "uspCalranexProductDetails";
    }
}
