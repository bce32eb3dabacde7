namespace LorveVio
{
    /// <summary>
    /// Fixed strings of the application.
    /// </summary>
    internal static class KStr
    {
        /// <summary>
        /// Names the mutex and the pipe that let a single copy of the application run.
        /// </summary>
        internal const string App_GUID = "89729204-bd85-4713-8ebe-88af16f2bcf5";
    }
}
