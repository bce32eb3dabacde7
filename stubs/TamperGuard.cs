// Stand-in for the hidden string store that IxteVia's Constants read from. It decodes nothing:
// the real strings stay hidden, and each key's digits are returned as the text.
namespace IxteVia
{
    /// <summary>
    /// Stand-in for the hidden string store.
    /// </summary>
    internal static class TamperGuard
    {
        /// <summary>
        /// Returns the key's digits as the text.
        /// </summary>
        /// <param name="key">Key of the hidden string.</param>
        /// <returns>The key written in decimal digits.</returns>
        internal static string y(int key)
        {
            return key.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
