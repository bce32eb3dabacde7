namespace IxteVia
{
    using System;
    using System.IO;

    /// <summary>
    /// This class is tomaintain log of application.
    /// </summary>
    public static class Logging
    {
        #region Private members

        /// <summary>
        /// Log folder path.
        /// </summary>
        private static string logFolderPath = AppDomain.CurrentDomain.BaseDirectory + Constants.CalranexCentralLogFolderName + "\\";

        #endregion

        #region Public Methods

        /// <summary>
        /// Write data to log.
        /// </summary>
        /// <param name="logType">Type of log.</param>
        /// <param name="className">Name of the class.</param>
        /// <param name="methodName">Name of method</param>
        /// <param name="message">Log message.</param>
        public static void WriteToLog(LogType logType, string className, string methodName, string message)
        {
            // Any failure here, including an unwritable folder, is swallowed so that logging never
            // throws to the caller.
            try
            {
                // One subfolder per UTC day, named in dd-MM-yyyy form.
                string loggingFolder = logFolderPath + DateTime.UtcNow.ToString("dd-MM-yyyy") + @"\";

                // The Guid gives every call its own file, so two calls never append to the same
                // file.
                string logFile = logType + @"-" + className + @"-" + methodName + @"-"
                + Guid.NewGuid() + ".txt";

                // Messages ranked below LogSetting in LogType order are dropped. LogSetting must
                // name a LogType member (case ignored); otherwise Enum.Parse throws and the empty
                // catch drops every message.
                if (logType < (LogType)Enum.Parse(typeof(LogType), WinBoxCommon.LogSetting, true))
                {
                    return;
                }

                // If directory does not exist, create it
                if (!Directory.Exists(loggingFolder))
                {
                    // File.AppendText does not create folders.
                    Directory.CreateDirectory(loggingFolder);
                }

                using (var logWriter = File.AppendText(loggingFolder + logFile))
                {
                    logWriter.WriteLine(message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Write data to log.
        /// </summary>
        /// <param name="logType">Type of log.</param>
        /// <param name="message">Log message.</param>
        public static void WriteToLog(LogType logType, string message)
        {
            try
            {
                // One shared file per UTC day, placed directly in the log folder.
                string logFile = DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt";

                if (logType < (LogType)Enum.Parse(typeof(LogType), WinBoxCommon.LogSetting, true))
                {
                    return;
                }

                // File.AppendText does not create folders.
                if (!Directory.Exists(logFolderPath))
                {
                    Directory.CreateDirectory(logFolderPath);
                }

                using (var sw = File.AppendText(logFolderPath + logFile))
                {
                    // A blank line separates entries appended to the same daily file.
                    sw.WriteLine();
                    sw.WriteLine(message);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
