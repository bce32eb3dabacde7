namespace IxteVia
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// This class is used to for common data.
    /// </summary>
    public class WinBoxCommon
    {
        #region member variables

        private static string logSetting = string.Empty;

        /// <summary>
        /// Wcf service url.
        /// </summary>
        private static string wcfServiceUrl = string.Empty;

        /// <summary>
        /// Timer time.
        /// </summary>
        private static int forceUpdationDisabledTime = 1;

        /// <summary>
        /// DisableUpdates flag.
        /// </summary>
        private static bool disableUpdates = true;

        /// <summary>
        /// UpdateProcessSync flag.
        /// </summary>
        private static bool updateProcessSync = false;

        /// <summary>
        /// Names below are appended without adding a separator, so this value must end with one.
        /// </summary>
        private static string rootDirectory = AppDomain.CurrentDomain.BaseDirectory;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes static members of the WinBoxCommon class.
        /// </summary>
        static WinBoxCommon()
        {
            // Runs once, before the first member access. An exception from Init surfaces as
            // TypeInitializationException and leaves the type unusable for the AppDomain.
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the WinBoxCommon class.
        /// </summary>
        public WinBoxCommon()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets root directory.
        /// </summary>
        public static string RootDirectory
        {
            get
            {
                return rootDirectory;
            }
        }

        /// <summary>
        /// Gets or sets log setting.
        /// </summary>
        public static string LogSetting
        {
            get
            {
                return logSetting;
            }
        }

        /// <summary>
        /// Gets or sets forced updation disabled time.
        /// </summary>
        public static int ForceUpdationDisabledTime
        {
            get
            {
                return forceUpdationDisabledTime;
            }
        }

        /// <summary>
        /// Gets or sets wcf service url.
        /// </summary>
        public static string WcfServiceUrl
        {
            get
            {
                return wcfServiceUrl;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether disable update.
        /// </summary>
        public static bool DisableUpdates
        {
            get
            {
                return disableUpdates;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether update process sync.
        /// </summary>
        public static bool UpdateProcessSync
        {
            get
            {
                return updateProcessSync;
            }
        }

        private static string serverMode;

        /// <summary>
        /// Gets or sets application mode.
        /// </summary>
        public static string ServerMode
        {
            get
            {
                return serverMode;
            }

            private set
            {
                serverMode = value;
            }
        }

        private static string dataSource;

        /// <summary>
        /// Gets or sets data source. 
        /// </summary>
        public static string DataSource
        {
            get
            {
                return dataSource;
            }

            private set
            {
                dataSource = value;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Initialize application settings.
        /// </summary>
        public static void Init()
        {
            // Get configuration file data.
            logSetting = ConfigurationManager.AppSettings["LogSetting"];
            wcfServiceUrl = ConfigurationManager.AppSettings["webServiceUrl"];
            // A missing or empty interval falls back to 1. Non-numeric text makes Convert.ToInt32
            // throw FormatException out of Init.
            string forceUpdationDisabledTime = ConfigurationManager.AppSettings["ForceUpdationTimerIntervalM"];
            string disableUpdates = ConfigurationManager.AppSettings["DisableUpdates"];
            string updateProcessSync = ConfigurationManager.AppSettings["UpdateProcessStatus"];

            // Set these values.
            WinBoxCommon.forceUpdationDisabledTime = string.IsNullOrEmpty(forceUpdationDisabledTime) ? 1 : Convert.ToInt32(forceUpdationDisabledTime);
            // A missing or empty key gives false, overriding the field's initial true.
            // Convert.ToBoolean accepts only "true" or "false" in any case and throws otherwise.
            WinBoxCommon.disableUpdates = !string.IsNullOrEmpty(disableUpdates) && Convert.ToBoolean(disableUpdates);
            WinBoxCommon.updateProcessSync = !string.IsNullOrEmpty(updateProcessSync) && Convert.ToBoolean(updateProcessSync);

            // These stay null when the key is missing, since no default is applied.
            ServerMode = ConfigurationManager.AppSettings["ServerMode"];
            DataSource = ConfigurationManager.AppSettings["DataSource"];
        }

        /// <summary>
        /// Initialize object value.
        /// </summary>
        /// <param name="obj">Class object.</param>
        public static void InitializeObject(object obj)
        {
            var properties = obj.GetType().GetProperties();

            if (properties != null)
            {
                foreach (var property in properties)
                {
                    // Matching is on the type's short name with case ignored, so same-named types
                    // from any namespace also match.
                    if (property.PropertyType.Name.Equals(Constants.StringDataType, StringComparison.OrdinalIgnoreCase) ||
                        property.PropertyType.Name.Equals(Constants.StringArrayDataType, StringComparison.OrdinalIgnoreCase))
                    {
                        // Throws if the property has no public setter; nothing here catches it.
                        property.SetValue(obj, string.Empty, null);
                    }
                }
            }
        }

        /// <summary>
        /// Get whether value is yes.
        /// </summary>
        /// <param name="value">Value to check.</param>
        /// <returns>True or false.</returns>
        public static bool GetBoolValue(object value)
        {
            // A null value throws NullReferenceException.
            string boolYesNo = value.ToString();

            if (string.IsNullOrEmpty(boolYesNo) || boolYesNo == Constants.BooleanInDigitFalse ||
                boolYesNo.Equals(Constants.BooleanForFalse, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            else if (boolYesNo == Constants.BooleanInDigitTrue || boolYesNo.Equals(Constants.BooleanForTrue, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            // Unrecognised text, such as "maybe", counts as false.
            return false;
        }

        /// <summary>
        /// Get integer value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>Integer value.</returns>
        public static int GetIntegerValue(string value)
        {
            // Null or empty gives 0. Other non-numeric text throws FormatException, and values
            // beyond the int range throw OverflowException.
            if (!string.IsNullOrEmpty(value))
            {
                return Convert.ToInt32(value);
            }

            return 0;
        }

        /// <summary>
        /// Get boolean value in 1 or 0 digit.
        /// </summary>
        /// <param name="value">Check whether given value is yes or true.</param>
        /// <returns>Return true in digit.</returns>
        public static string GetBoolValueInDigit(string value)
        {
            // Value must not be null. Anything that does not match a true form maps to the false
            // digit.
            if (value.Equals(Constants.BooleanForTrue, StringComparison.OrdinalIgnoreCase) ||
                value.Equals(Constants.BooleanInDigitTrue, StringComparison.OrdinalIgnoreCase))
            {
                return Constants.BooleanInDigitTrue;
            }

            return Constants.BooleanInDigitFalse;
        }

        /// <summary>
        /// Get formatted win file name title.
        /// Date values contain /, : those not allowed to juse as file name.
        /// So remove these characters from date values.
        /// </summary>
        /// <param name="title">File name.</param>
        /// <returns>
        /// Formatted file name string.
        /// </returns>
        public static string GetFormattedFileNameTitle(string title)
        {
            // Only these eight characters are removed, so other characters not allowed in file
            // names pass through. Example: "a/b:c" becomes "abc".
            if (!string.IsNullOrEmpty(title))
            {
                title = title.Replace("/", string.Empty);
                title = title.Replace(@"\", string.Empty);
                title = title.Replace(":", string.Empty);
                title = title.Replace("*", string.Empty);
                title = title.Replace("?", string.Empty);
                title = title.Replace("\"", string.Empty);
                title = title.Replace("<", string.Empty);
                title = title.Replace(">", string.Empty);
            }

            return title;
        }

        /// <summary>
        /// Take backup of current running directory.
        /// </summary>
        /// <param name="backupFolderName">Backup folder name.</param>
        /// <param name="error">Error if there.</param>
        public static void TakeCurrentDirectoryBackup(out string backupFolderName, ref string error)
        {
            Logging.WriteToLog(LogType.INFO, "TakeCurretDirectoryBackup : Called to take backup of current directory.");

            // Create directory name equals date.
            backupFolderName = RootDirectory + Constants.Backup +
                                               WinBoxCommon.GetFormattedFileNameTitle(DateTime.UtcNow.ToString());
            // The folder name is set before any check, so callers receive it even when nothing is
            // copied. It is built from the UTC time text without separators, so two calls in the
            // same second share one folder.
            try
            {
                // A non-empty incoming error skips the backup and leaves error unchanged.
                if (string.IsNullOrEmpty(error))
                {
                    // Copy existing running files to backup directory.
                    string[] filePaths = Directory.GetFiles(RootDirectory);

                    // With one file or none, nothing is copied and no folder is created.
                    if (filePaths.Length > 1)
                    {
                        // Directory doesn't exist then create it.
                        if (!Directory.Exists(backupFolderName))
                        {
                            // An existing folder is reused, and its same-named files are
                            // overwritten through FileMode.Create.
                            Directory.CreateDirectory(backupFolderName);
                            Logging.WriteToLog(LogType.INFO, backupFolderName + " directory created for backup");
                        }

                        foreach (string filename in filePaths)
                        {
                            FileInfo fi = new FileInfo(filename);
                            string destFile = backupFolderName + @"\" + fi.Name;

                            using (FileStream sourceStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                            {
                                if (sourceStream != null)
                                {
                                    using (FileStream destinationStream = new FileStream(destFile, FileMode.Create))
                                    {
                                        sourceStream.CopyTo(destinationStream);
                                        destinationStream.Flush();
                                        sourceStream.Close();
                                        destinationStream.Close();
                                    }

                                    Logging.WriteToLog(LogType.INFO, fi.Name + " file data copied");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.INFO, MethodBase.GetCurrentMethod().DeclaringType.Name,
             MethodBase.GetCurrentMethod().Name, ex.Message);
                // Files copied before the failure remain in place. The message goes back to the
                // caller through error.
                error = ex.Message;
            }
        }

        /// <summary>
        /// Update process.
        /// </summary>
        /// <param name="fileStream">File stream to download file.</param>
        /// <param name="destinationPath">Destination path to copy.</param>
        /// <returns>False if error else true if no error.</returns>
        public static bool UpdateFile(Stream fileStream, string destinationPath)
        {
            bool fileUpdationSuccess = false;

            try
            {
                // A null stream returns false without logging.
                if (fileStream != null)
                {
                    // FileMode.Create truncates an existing file, and the destination folder must
                    // already exist.
                    using (FileStream target = new FileStream(destinationPath, FileMode.Create))
                    {
                        fileStream.CopyTo(target);
                        target.Flush();
                        // The caller's stream is closed once the copy succeeds.
                        fileStream.Close();
                        target.Close();
                    }

                    fileUpdationSuccess = true;

                    Logging.WriteToLog(LogType.INFO, "File updated :" + destinationPath);
                }
            }
            catch (Exception ex)
            {
                fileUpdationSuccess = false;
                Logging.WriteToLog(LogType.INFO, MethodBase.GetCurrentMethod().DeclaringType.Name,
              MethodBase.GetCurrentMethod().Name, ex.Message);
            }

            return fileUpdationSuccess;
        }

        /// <summary>
        /// Move files from one directory to other.
        /// </summary>
        /// <param name="sourcePath">Source path to move.</param>
        /// <param name="destinationPath">Destination path where files to move.</param>
        public static void MoveFiles(string sourcePath, string destinationPath)
        {
            try
            {
                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                // Files are copied, not moved, so the sources remain. Subfolders are skipped.
                string[] filePaths = Directory.GetFiles(sourcePath);

                foreach (string filename in filePaths)
                {
                    FileInfo fi = new FileInfo(filename);
                    // The path is joined without a separator, so destinationPath must end with
                    // one.
                    string destFile = destinationPath + fi.Name;

                    using (FileStream sourceStream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read))
                    {
                        if (sourceStream != null)
                        {
                            using (FileStream destinationStream = new FileStream(destFile, FileMode.Create))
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
                // One failing file stops the rest; the error is logged and passed on to the caller.
                Logging.WriteToLog(LogType.INFO, MethodBase.GetCurrentMethod().DeclaringType.Name,
             MethodBase.GetCurrentMethod().Name, ex.Message);
                throw;
            }
        }
        #endregion
    }
}
