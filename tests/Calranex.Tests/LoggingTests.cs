/*
 * Checks that Logging writes messages whose level reaches the configured LogSetting and drops
 * lower ones. It does this by searching every file under the log folder for a unique text.
 */
namespace Calranex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using IxteVia;
    using Xunit;

    public class LoggingTests
    {
        /// <summary>
        /// Returns how many files under the log folder hold the message.
        /// </summary>
        private static int CountLogged(string message)
        {
            // Every file is searched recursively, so the test doesn't depend on how the log names
            // or nests its files. A missing folder counts as nothing logged.
            string folder = AppDomain.CurrentDomain.BaseDirectory + Constants.CalranexCentralLogFolderName;
            if (!Directory.Exists(folder))
            {
                return 0;
            }

            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Count(f => File.ReadAllText(f).Contains(message));
        }

        [Fact]
        public void MessageAtOrAboveLogSettingIsWrittenAndOneBelowIsDropped()
        {
            // A fresh GUID in each message keeps lines from earlier runs from being counted.
            int[] counts = Sandbox.Local.Run(id =>
            {
                // The test's App.config sets LogSetting to DEBUG.
                Logging.WriteToLog(LogType.SEVERE, "LoggingTests", "Severe", "severe " + id);
                Logging.WriteToLog(LogType.DEBUG, "LoggingTests", "Debug", "debug " + id);
                Logging.WriteToLog(LogType.INFO, "LoggingTests", "Info", "info " + id);
                Logging.WriteToLog(LogType.SEVERE, "daily " + id);
                return new[] { CountLogged("severe " + id), CountLogged("debug " + id), CountLogged("info " + id), CountLogged("daily " + id) };
            }, Guid.NewGuid().ToString());

            // Under the DEBUG setting, SEVERE and DEBUG are each written once and INFO is dropped.
            // The two-argument overload is written as well.
            Assert.Equal(new[] { 1, 1, 0, 1 }, counts);
        }
    }
}
