namespace IxteVia
{
    /// <summary>
    /// Messages returned to callers.
    /// </summary>
    public static class MessageConstants
    {
        /// <summary>
        /// Returned by SqlUtility when the local database can't be reached.
        /// </summary>
        public static readonly string LocalDatabase = "The local database could not be reached.";
    }
}
