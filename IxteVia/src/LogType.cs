namespace IxteVia
{
    /// <summary>
    /// Log levels in rising order; a message is written when its type is at or above LogSetting.
    /// All is last, so a message of type All passes every LogSetting.
    /// </summary>
    public enum LogType
    {
        INFO,
        DEBUG,
        SEVERE,
        All
    }
}
