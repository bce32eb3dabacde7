/*
 * Loads the updater's settings from the application config into static fields and offers shared
 * helpers that turn setting or XML text into bools, ints and digit strings, plus helpers that copy
 * files. The static constructor sets defaults and then calls Init, which overwrites the log type,
 * service URL and both flags from AppSettings. TakeCurrentDirectoryBackup copies the root folder's
 * files into a new folder and returns that path through its out parameter. MoveFiles copies every
 * file of one folder into another. Copy failures are logged through Logging; the backup and
 * MoveFiles rethrow, while UpdateFile returns false.
 */
using System;
using System.IO;
using System.Reflection;
using System.Configuration;
using System.Collections.Generic;

namespace RenreLio
{
    class WinBoxCommon
    {
        #region Static Properties.

        private static string _logType;
        private static string _wcfServiceUrl;
        private static string _rootFolder;
        private static bool _disableUpdates;
        private static bool _updateProcessSync;        

        /// <summary>
        /// Runs once, before any static member is first used. Init replaces the disable flag with
        /// false when the DisableUpdates key is missing, so the effective default is false, not the
        /// true set here.
        /// </summary>
        static WinBoxCommon()
        {
            _logType = string.Empty;
            _wcfServiceUrl = string.Empty;
            _rootFolder = AppDomain.CurrentDomain.BaseDirectory;
            _disableUpdates = true;
            _updateProcessSync = false;

            Init();
        }

        internal static string RootDirectory
        {
            get { return _rootFolder; }
        }
        internal static string LogSetting
        {
            get { return _logType; }
        }

        internal static string WcfServiceUrl
        {
            get { return _wcfServiceUrl; }
        }
        internal static bool DisableUpdates
        {
            get { return _disableUpdates; }
        }
        internal static bool UpdateProcessSync
        {
            get { return _updateProcessSync; }
        }
        #endregion

        internal static void Init()
        {
            // The AppSettings indexer gives null for a missing key, so LogSetting and
            // WcfServiceUrl can be null rather than the empty strings set in the constructor.
            _logType = ConfigurationManager.AppSettings["Logging"];
            _wcfServiceUrl = ConfigurationManager.AppSettings["WcfServiceUrl"];

            String disableUpdatesValue = ConfigurationManager.AppSettings["DisableUpdates"];
            // Convert.ToBoolean accepts only "true" or "false" in any case. A value such as "1"
            // throws FormatException here, inside the static constructor, and then shows up as
            // TypeInitializationException when the type is used.
            _disableUpdates = (!String.IsNullOrEmpty(disableUpdatesValue) && Convert.ToBoolean(disableUpdatesValue));

            String updateProcessSync = ConfigurationManager.AppSettings["UpdateProcessSync"];
            _updateProcessSync = (!String.IsNullOrEmpty(updateProcessSync) && Convert.ToBoolean(updateProcessSync));
        }

        /// <summary>
        /// Sets every public property of obj whose type is string to the empty string and leaves
        /// all other properties alone. A null obj throws on GetType, and a string property without
        /// a setter makes SetValue throw.
        /// </summary>
        internal static void InitializeObject(object obj)
        {
            PropertyInfo[] properties = obj.GetType().GetProperties();
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    if (property.PropertyType.Name.Equals("String", StringComparison.OrdinalIgnoreCase)
                        || property.PropertyType.Name.Equals("System.String", StringComparison.OrdinalIgnoreCase))
                    {
                        property.SetValue(obj, string.Empty, null);
                    }
                }
            }
        }

        /// <summary>
        /// Empty, "0" or "false" give false, and "1" or "true" give true, with case ignored for the
        /// words. Any other text, such as "yes" or " 1" with a leading space, also gives false, so
        /// only those two forms ever read as true.
        /// </summary>
        public static bool GetBoolValue(object value)
        {
            String attributeValue = value.ToString();
            if (String.IsNullOrEmpty(attributeValue) || (attributeValue == "0") || attributeValue.Equals("False",StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if ((attributeValue == "1") || attributeValue.Equals("True",StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Null or empty text gives 0. Other text goes to Convert.ToInt32, which throws
        /// FormatException for "abc" and OverflowException for "3000000000".
        /// </summary>
        public static int GetIntegerValue(String value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                return Convert.ToInt32(value);                
            }
            return 0;
        }

        /// <summary>
        /// Returns "1" for "1" or for "true" in any case, and "0" for everything else, including ""
        /// and "yes". A null value throws, because Equals is called on it.
        /// </summary>
        public static String GetBoolValueInDigit(string value)
        {
            if (value.Equals("true",StringComparison.OrdinalIgnoreCase) || value.Equals("1", StringComparison.OrdinalIgnoreCase))
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// Deletes the characters ' / : " &lt; &gt; from title, so "a&lt;b&gt;:c" becomes "abc".
        /// Null or empty input comes back unchanged.
        /// </summary>
        public static String GetFormattedFileNameTitle(String title)
        {
            if (!String.IsNullOrEmpty(title))
            {
                title = title.Replace("'", "");
                title = title.Replace("/", "");
                title = title.Replace(":", "");
                title = title.Replace("\"", "");
                title = title.Replace("<", "");
                title = title.Replace("<<", "");
                title = title.Replace(">", "");
                title = title.Replace(">>", "");
            }
            return title;
        }

        /// <summary>
        /// Copies each file directly inside sourcePath into destinationPath and creates the
        /// destination folder first if it is missing. Subfolders are not copied, and the source
        /// files stay where they are. destinationPath must end with a separator, because the file
        /// name is appended to it as is. A file with the same name at the destination is
        /// overwritten.
        /// </summary>
        public static void MoveFiles(String sourcePath, String destinationPath)
        {
            try
            {
                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                String[] files = Directory.GetFiles(sourcePath);
                foreach (String filePath in files)
                {
                    FileInfo fi = new FileInfo(filePath);
                    String destination = destinationPath + fi.Name;
                    using (FileStream sourceStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                    {
                        if (sourceStream != null)
                        {
                            using (FileStream destinationStream = new FileStream(destination, FileMode.Create))
                            {
                                sourceStream.CopyTo(destinationStream);
                                destinationStream.Flush();
                                sourceStream.Close();
                                destinationStream.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                // A rollback that did not copy every file must not pass for a finished one.
                throw;
            }
        }

        /// <summary>
        /// Copies fileStream from its current position into destinationPath, creating or truncating
        /// that file, and returns true only when the copy finished. A null stream returns false
        /// without touching the file. Any exception is logged and returns false instead of being
        /// thrown. On success the caller's stream is closed here.
        /// </summary>
        public static bool UpdateFile(Stream fileStream, String destinationPath)
        {
            bool isUpdated = false;
            try
            {
                if (fileStream != null)
                {
                    using (FileStream destinationStream = new FileStream(destinationPath, FileMode.Create))
                    {
                        fileStream.CopyTo(destinationStream);
                        destinationStream.Flush();

                        fileStream.Close();
                        destinationStream.Close();
                        isUpdated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isUpdated = false;
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return isUpdated;
        }

        /// <summary>
        /// Method to take the back up of the files of current client
        /// </summary>
        public static void TakeCurrentDirectoryBackup(out string backupFolderName)
        {
            Logging.WriteToLog(LogType.INFO, "take backup method called ");

            // The UTC time is written as text with slashes and colons removed, so a time shown as
            // 10:15:00 contributes 101500. Two backups taken within the same second get the same
            // folder name.
            backupFolderName = RootDirectory + Constants.Backup + GetFormattedFileNameTitle(DateTime.UtcNow.ToString()) + "\\";
            try
            {
                String[] files = Directory.GetFiles(RootDirectory);
                // When the root folder holds zero or one file, nothing is copied and no folder is
                // created, yet backupFolderName is still set to that path.
                if (files.Length > 1)
                {
                    if (!Directory.Exists(backupFolderName))
                    {
                        Directory.CreateDirectory(backupFolderName);
                        Logging.WriteToLog(LogType.INFO, backupFolderName + " directory created");
                    }
                    foreach (var filePath in files)
                    {
                        FileInfo fi = new FileInfo(filePath);
                        // All other top-level files are copied, each one overwriting any file of
                        // the same name already in the backup folder.
                        if (!fi.Name.Equals(Constants.UpdaterExeName, StringComparison.CurrentCultureIgnoreCase)
                            && !fi.Name.Equals(Constants.UpdaterExeConfig, StringComparison.CurrentCultureIgnoreCase))
                        {
                            String destination = backupFolderName + fi.Name;
                            using (FileStream sourceStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                            {
                                if (sourceStream != null)
                                {
                                    using (FileStream destinationStream = new FileStream(destination, FileMode.Create))
                                    {
                                        sourceStream.CopyTo(destinationStream);
                                        destinationStream.Flush();

                                        sourceStream.Close();
                                        destinationStream.Close();

                                        Logging.WriteToLog(LogType.INFO, fi.Name + " backup taken");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                // Like MoveFiles, this one rethrows after logging so the caller can stop the update
                // when no backup exists. Rethrowing with "throw ex" resets the stack trace.
                throw ex;
            }
        }        
    }
}
