/*
 * Writes updater log messages to text files under a fixed folder on drive C, but only when the
 * message's LogType ranks at or above the level named by the Logging setting. One overload puts
 * each message in its own file in a subfolder; the other appends all messages to one shared file.
 * Any failure, including an unparsable setting, is swallowed, so logging never stops the caller.
 */
using System;
using System.IO;

namespace RenreLio
{
    enum LogType
    {
        INFO,
        DEBUG,
        NOTIFICATION,
        ERROR,
        // Ranks above every type that is written, so the DISABLED setting lets no message through.
        DISABLED = int.MaxValue
    };

    static class Logging
    {
        static string rootDirectory = @"C:\"+ Constants.CalranexCentralLogFolderName + @"\";

        internal static void WriteToLog(LogType logType, string className, string methodName, string message)
        {
            try
            {
                string logsPath = rootDirectory +"CalranexUpdaterLogs\\";

                // The GUID makes every call write a new file instead of appending to an earlier
                // one.
                string logFile = logType + "_" + className + "_" + methodName + "_" + Guid.NewGuid() + ".txt";

                // The setting is parsed case-insensitively, so with "debug" an INFO message is
                // dropped while DEBUG, NOTIFICATION and ERROR are written.
                if (logType >= (LogType)Enum.Parse(typeof(LogType), WinBoxCommon.LogSetting, true))
                {
                    if (!Directory.Exists(logsPath))
                        Directory.CreateDirectory(logsPath);

                    using (StreamWriter w = File.AppendText(logsPath + logFile))
                    {
                        w.WriteLine(message);
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        internal static void WriteToLog(LogType logType, string message)
        {
            try
            {
                string logsPath = rootDirectory;
                string logFile = "CalranexUpdaterExecutionInfo.txt";

                if (logType >= (LogType)Enum.Parse(typeof(LogType), WinBoxCommon.LogSetting, true))
                {
                    if (!Directory.Exists(logsPath))
                        Directory.CreateDirectory(logsPath);

                    using (StreamWriter sw = File.AppendText(logsPath + logFile))
                    {
                        // The blank line separates entries, since every message goes to the same
                        // file.
                        sw.WriteLine();
                        sw.WriteLine(message);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    } // class end here
} // namespace end here
