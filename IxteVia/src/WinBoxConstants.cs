namespace IxteVia
{
    /// <summary>
    /// Values of the ServerMode and DataSource settings that DataAccessService compares against.
    /// </summary>
    public static class WinBoxConstants
    {
        public static readonly string DataTypeLocal = "Local";

        public static readonly string DataTypeInternet = "Internet";
    }
}
