/*
 * Brings the files in the install folder up to the versions listed by the central service, once no
 * Calranex.Central process is running. Update compares a local client version XML, which is
 * regenerated by scanning the folder when it has no TimeStamp, with the server's version XML. It
 * downloads each file whose version or write time differs, and if any file fails it restores the
 * files from a backup folder. The backup folder's name is stored in the client XML and the server
 * XML is saved beside it, so later steps read both from disk; on success the saved server XML
 * becomes the new client XML and is then deleted. The work runs inline or on a BackgroundWorker,
 * and afterwards the window's progress controls are hidden and its close controls shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace RenreLio
{ 
    class LorveVioUpdater
    {
        private string _updatingFileName = string.Empty;
        private RenreLioWin _renreLioWin;

        internal string UpdatingFileName { get { return _updatingFileName; } }
        internal bool StartCalranexCentral { get; set; }
        internal RenreLioWin RenreLioWin { get { return _renreLioWin; } }

        /// <summary>
        /// Setting DisableUpdates leaves the window untouched. Otherwise the constructor waits
        /// until Calranex.Central has exited and only then starts the update, so the files it
        /// replaces are not held open by that app.
        /// </summary>
        public LorveVioUpdater(RenreLioWin mainWindow)
        {
            _renreLioWin = mainWindow;
            if (WinBoxCommon.DisableUpdates)
                return;

            if (IsCalranexCentralAppClosed())
            {
                TriggerUpdation();
            }
        }

        /// <summary>
        /// Checking Calranex Central app is closed or open before proceeding for update.
        /// waits for 500 ms before rechecking again
        /// </summary>
        /// <returns></returns>
        private bool IsCalranexCentralAppClosed()
        {
            // The loop only ends when no matching process remains, so this returns true every time
            // unless looking up processes throws.
            bool result = false;
            try
            {
                Process[] processCollection = null;
                do
                {
                    processCollection = Process.GetProcessesByName("Calranex.Central");
                    // Pumps the dispatcher on each pass so the window keeps handling input while
                    // the wait goes on; the 500 ms sleep then sets how often the process list is
                    // checked.
                    DoEvents();
                    Thread.Sleep(500);
                }
                while (processCollection != null && processCollection.Length > 0);


                result = true;
            }
            catch (Exception ex)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return result;
        } // method end here

        /// <summary>
        /// Processess any queued interup messages or any button clicks etc. in the UI thread MessageQueue
        /// </summary>
        public static void DoEvents()
        {
            // Invoking an empty delegate at Background priority returns only after queued work of
            // higher priority, such as input and rendering, has been processed.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }


        /// <summary>
        /// In the synchronous branch Update runs on the calling thread, and the version files are
        /// only touched if it returns true. The client XML must be rewritten before the server XML
        /// is deleted, because the rewrite copies that file.
        /// </summary>
        private void TriggerUpdation()
        {
            if (WinBoxCommon.UpdateProcessSync)
            {
                if (Update())
                {
                    UpdateClientVersionXMLFileContent();
                    DeleteServerVersionXml();
                }

                // The progress bar and status label are swapped for the close controls whatever
                // Update returned, so a failed update also ends on the close screen.
                _renreLioWin.pgBar.Visibility = System.Windows.Visibility.Hidden;
                _renreLioWin.lbUpdateStatus.Visibility = System.Windows.Visibility.Hidden;
                _renreLioWin.startmainappcheckbox.Visibility = System.Windows.Visibility.Visible;
                _renreLioWin.lbMainMessage.Visibility = System.Windows.Visibility.Visible;
                _renreLioWin.btnClose.Visibility = System.Windows.Visibility.Visible;

            }
            else // async update  doesn't wait for completeion
            {
                UpdateAsync();
            }
        } // method end here 

        /// <summary>
        /// Performs the same control swap as the end of the synchronous branch, and is called
        /// through the dispatcher after a background update.
        /// </summary>
        private void RefreshUI()
        {
            _renreLioWin.pgBar.Visibility = System.Windows.Visibility.Hidden;
            _renreLioWin.lbUpdateStatus.Visibility = System.Windows.Visibility.Hidden;
            _renreLioWin.startmainappcheckbox.Visibility = System.Windows.Visibility.Visible;
            _renreLioWin.lbMainMessage.Visibility = System.Windows.Visibility.Visible;
            _renreLioWin.btnClose.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Update runs on a worker thread, and the completion handler then finishes the version
        /// files and the UI, so the caller returns before the update is done.
        /// </summary>
        private void UpdateAsync()
        {
            BackgroundWorker bgUpdater = new BackgroundWorker();
            bgUpdater.DoWork += new DoWorkEventHandler(bgUpdater_DoWork);
            bgUpdater.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgUpdater_RunWorkerCompleted);
            bgUpdater.RunWorkerAsync();
        }
        
        /// <summary>
        /// A parameterless delegate used to hand RefreshUI to Dispatcher.Invoke.
        /// </summary>
        internal delegate void CrossThreadHelper();

        private void bgUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result can't be read when DoWork threw; that counts as a failed update.
            bool result = e.Error == null && (bool)e.Result;
            // The success steps run in the same order as in the synchronous branch: copy the saved
            // server XML over the client XML, then remove the saved copy.
            if (result)
            { 
                UpdateClientVersionXMLFileContent();
                DeleteServerVersionXml(); 
            }

             CrossThreadHelper cross = new CrossThreadHelper(RefreshUI); 
            // Invoke runs RefreshUI on the window's own thread, whichever thread raises this
            // event, because WPF controls may only be changed there.
            _renreLioWin.Dispatcher.Invoke(DispatcherPriority.Normal, cross); 

        } // method end here 

        private void bgUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            // Update's bool becomes e.Result, which the completion handler reads back.
            e.Result = Update();
        } // method end here 
        
        /// <summary>
        /// Fetching ServerVesionXml from the server and calling client to update
        /// </summary>
        /// <returns></returns>
        private bool Update()
        {
            // Stays true when nothing needs downloading, when the server returns no XML, or when
            // the client XML could not be made; in those cases no file is changed.
            bool success = true;
            try
            {
              
                Logging.WriteToLog(LogType.INFO, "update method called root directory is " + WinBoxCommon.RootDirectory);
                // load client version xml file; a missing file is generated below like one with an empty TimeStamp
                string clientVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile;
                XElement clientVersionAssembliesXml = File.Exists(clientVersionXMLPath) ? XElement.Load(clientVersionXMLPath) : null;
                // An empty TimeStamp means the client XML is missing or was not produced by
                // GenerateClientVersionXml, so the folder is scanned again to describe its current
                // files.
                string timeStamp = XMLUtilities.GetAttributeValue(clientVersionAssembliesXml, Constants.TimeStamp);
                if (string.IsNullOrEmpty(timeStamp)  )
                {
                    bool status = GenerateClientVersionXml();
                    if (status)
                        clientVersionAssembliesXml = XElement.Load(clientVersionXMLPath);
                    else
                    {
                        // When generation fails the client XML stays null, and the null check
                        // below then skips the whole update.
                        clientVersionAssembliesXml = null;
                    }
                }

                Logging.WriteToLog(LogType.INFO, "clientversion xml loaded from " + clientVersionXMLPath);
                string serverVersionAssembliesXmlContent = WcfClientProxy.Proxy.GetServerVersionXml();
                if (!string.IsNullOrEmpty(serverVersionAssembliesXmlContent) && clientVersionAssembliesXml != null)
                {
                    // The server XML is parsed with DTDs prohibited and no resolver, so it cannot
                    // make the parser load external resources.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    XElement serverVersionAssembliesXml;
                    using (XmlReader reader = XmlReader.Create(new StringReader(serverVersionAssembliesXmlContent), readerSettings))
                    {
                        serverVersionAssembliesXml = XElement.Load(reader);
                    }
                    Logging.WriteToLog(LogType.INFO, "serverversion xml loaded. ");

                    string folderName = string.Empty;
                    // The backup is taken before any file is replaced. Its folder name is written
                    // into the client XML because RollBack and DeleteClientBackUpFolder find the
                    // folder through that attribute.
                    WinBoxCommon.TakeCurrentDirectoryBackup(out folderName);
                    UpdateClientVersionXMLBackupFolderName(folderName);

                    // Saved to disk so that, after Update returns true,
                    // UpdateClientVersionXMLFileContent can copy it over the client XML.
                    SaveServerVersionXml(serverVersionAssembliesXml);

                    IEnumerable<XElement> clientUpdateElements = XMLUtilities.GetElements(clientVersionAssembliesXml);
                    IEnumerable<XElement> serverUpdateElements = XMLUtilities.GetElements(serverVersionAssembliesXml);

                    if (clientUpdateElements != null && serverUpdateElements != null)
                    {
                        foreach (XElement serverElement in serverUpdateElements)
                        {
                            string updatingFile = XMLUtilities.GetAttributeValue(serverElement, Constants.AssemblyName);
                            XElement clientElement = GetClientVersionAssemblyElement(clientUpdateElements, updatingFile);
                            // When the server file has no client entry, both client values stay
                            // empty; an empty time parses to DateTime.MinValue, so any parsable
                            // server time makes the file update.
                            string clientFileVersion = string.Empty, clientLastWriteTimeUtc = string.Empty;
                            bool fileFolder = false;


                            if (clientElement != null)
                            {
                                clientFileVersion = XMLUtilities.GetAttributeValue(clientElement, Constants.FileVersion);
                                if (string.IsNullOrEmpty(clientFileVersion))
                                {
                                    clientLastWriteTimeUtc = XMLUtilities.GetAttributeValue(clientElement, Constants.LastWriteTimeUtc);
                                    // A client entry without a FileVersion cannot be compared by
                                    // version, so the decision falls back to write times.
                                    fileFolder = true;  // true - folder ,  false - file
                                }
                            }

                            // read even when the server has a version, since a client entry without one compares times
                            string serverLastWriteTimeUtc = XMLUtilities.GetAttributeValue(serverElement, Constants.LastWriteTimeUtc);
                            string serverFileVersion = XMLUtilities.GetAttributeValue(serverElement, Constants.FileVersion);
                            if (string.IsNullOrEmpty(serverFileVersion))
                            {
                                // A server entry without a FileVersion also switches the
                                // comparison to write times, even if the client entry has a
                                // version.
                                fileFolder = true;  // true - folder ,  false - file
                            }
                           
                            bool isUpdateRequired = ValidateUpdate(fileFolder, clientLastWriteTimeUtc, serverLastWriteTimeUtc, clientFileVersion, serverFileVersion);
                            
                          
                            if (isUpdateRequired)
                            {
                                string assemblyLocalPath = XMLUtilities.GetAttributeValue(serverElement, Constants.AssemblyLocalPath);
                                string replacingFileName = WinBoxCommon.RootDirectory + updatingFile;
                                // The name comes from the server XML. It is joined to the root and
                                // checked, so a name such as "..\x.dll" that resolves outside the
                                // install folder throws, and that throw leads to the rollback in
                                // the catch.
                                if (!IsInsideRootDirectory(replacingFileName))
                                    throw new InvalidOperationException(updatingFile + " does not resolve to a location inside the install folder.");
                                Stream fileContentStream = WcfClientProxy.Proxy.GetFileStream(assemblyLocalPath);
                                // Only this step changes a file in the folder; its result decides
                                // whether the loop goes on.
                                success = WinBoxCommon.UpdateFile(fileContentStream, replacingFileName);  // actual updation process take place here.
                                Logging.WriteToLog(LogType.INFO, updatingFile + " updated server location is " + assemblyLocalPath);
                                if (!success)
                                {
                                    Logging.WriteToLog(LogType.INFO, updatingFile + " updation failed server location is " + assemblyLocalPath);
                                    success = false;
                                    // One failed file undoes the whole update. The backup is
                                    // restored, the backup folder and the saved server XML are
                                    // removed, and the client XML keeps its old content.
                                    this.RollBack();
                                    this.DeleteClientBackUpFolder();// rollback done.. client backuup not needed..
                                    DeleteServerVersionXml();   // no updation.. folders are mismatching
                                    return success;
                                }
                            }
                        }
                    }
                    // This runs while the client XML still holds BackupFolderName, because the
                    // copy of the server XML only replaces it after Update returns.
                    this.DeleteClientBackUpFolder();  // updation successfull,  client backup is not needed.
                }
            
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                // Any exception, including the path check above, triggers the same cleanup as a
                // failed file. If RollBack itself throws, that exception leaves this method.
                this.RollBack();
                this.DeleteClientBackUpFolder();
                this.DeleteServerVersionXml(); 
                success = false;
            }
            return success;
        } // method end here

        /// <summary>
        /// Both paths are made absolute first, so "..\" parts are resolved before the prefix check.
        /// An empty root stands for the current folder.
        /// </summary>
        private static bool IsInsideRootDirectory(string path)
        {
            string root = WinBoxCommon.RootDirectory;
            string rootFullPath = Path.GetFullPath(string.IsNullOrEmpty(root) ? "." : root);
            // The trailing separator stops a neighbouring folder from passing. For example, with
            // root C:\App, the path C:\AppOther\x.dll fails because it does not start with
            // C:\App\.
            if (!rootFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                rootFullPath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, because Windows paths are not case-sensitive.
            return fullPath.StartsWith(rootFullPath, StringComparison.OrdinalIgnoreCase);
        }

        private void SaveServerVersionXml(XElement serverVersionXML)
        {
            try
            {
                // A null element is skipped without writing or raising an error.
                if (serverVersionXML != null)
                {
                    string serverVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ServerVersionXmlFile;
                    serverVersionXML.Save(serverVersionXMLPath);
                    Logging.WriteToLog(LogType.INFO, "ServerVersion xml updated to " + serverVersionXMLPath);
                }
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
        }

 
        
        /// <summary>
        /// When fileOrFolder is false, only the version strings decide, ignoring case. When it is
        /// true, an update is needed only if the server time is strictly later.
        /// </summary>
        private bool ValidateUpdate(bool fileOrFolder, string clientLastWriteTimeUtc, string serverLastWriteTimeUtc, string clientFileVersion, string serverFileVersion)
        {
            try
            {
                DateTime localDateTimeOutput = DateTime.MinValue,serverDateTimeOutput = DateTime.MinValue;
                // TryParse leaves DateTime.MinValue when a string cannot be parsed. An unparsable
                // client time therefore counts as older than any valid server time, and an
                // unparsable server time never triggers an update.
                DateTime.TryParse(clientLastWriteTimeUtc, out localDateTimeOutput);
                DateTime.TryParse(serverLastWriteTimeUtc, out serverDateTimeOutput);

                if (!fileOrFolder)
                {
                    if (!(clientFileVersion.Equals(serverFileVersion, StringComparison.CurrentCultureIgnoreCase)))
                        return true;
                }
                else
                {
                    if (serverDateTimeOutput > localDateTimeOutput)
                        return true;
                }
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
            return false;
        }

        private XElement GetClientVersionAssemblyElement(IEnumerable<XElement> clientUpdateElements, string assemblyName)
        {
            XElement clientElement = null;
            try
            {
                // Names are matched ignoring case and the first match wins. A client element
                // without an AssemblyName attribute makes this throw, and the exception is logged
                // and rethrown to Update's catch.
                clientElement = clientUpdateElements.FirstOrDefault(e => e.Attribute(Constants.AssemblyName).Value.Equals(assemblyName, StringComparison.CurrentCultureIgnoreCase));
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
            return clientElement;
        }

        private static void UpdateClientVersionXMLBackupFolderName(string folderName)
        {
            try
            {
                string clientVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile;
                Logging.WriteToLog(LogType.INFO, "updating backup folder name in clientversion xml file " + clientVersionXMLPath);
                // When the client XML does not exist the folder name is not recorded, and RollBack
                // and DeleteClientBackUpFolder then have no folder to find.
                if (File.Exists(clientVersionXMLPath))
                {
                    XElement clientVersionAssembliesXml = XElement.Load(clientVersionXMLPath);
                    if (clientVersionAssembliesXml != null)
                    {

                        // Stores the backup folder on the root element of the client XML, which is
                        // then saved back to the same file.
                        XMLUtilities.PrepareAttribute(clientVersionAssembliesXml, "BackupFolderName", folderName);
                        clientVersionAssembliesXml.Save(clientVersionXMLPath);

                    }
                }
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
        }

        /// <summary>
        /// Rolling back already loaded files with back up files which were kept time of current update process.
        /// </summary>
        private void RollBack()
        {
            try
            {
                Logging.WriteToLog(LogType.INFO, "updation rollbacked.");
                string clientVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile;
                // Loads the file without checking that it exists; a failure is logged and
                // rethrown.
                XElement clientVersionAssembliesXml = XElement.Load(clientVersionXMLPath);

                string rollBackFolderPath = XMLUtilities.GetAttributeValue(clientVersionAssembliesXml, Constants.BackupFolderName);
                // Files are moved back into the root only when the recorded folder exists, so a
                // missing or empty BackupFolderName means nothing is restored.
                if (Directory.Exists(rollBackFolderPath))
                {
                    WinBoxCommon.MoveFiles(rollBackFolderPath, WinBoxCommon.RootDirectory);
                }
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
        } // method end here

        /// <summary>
        /// Removing back up files kept before updation process
        /// </summary>
        internal void DeleteClientBackUpFolder()
        {
            try
            {
                string clientVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile;

                if (File.Exists(clientVersionXMLPath))
                {
                    XElement clientVersionAssembliesXml = XElement.Load(clientVersionXMLPath);
                    string backupFolderName = XMLUtilities.GetAttributeValue(clientVersionAssembliesXml, Constants.BackupFolderName);
                    if (Directory.Exists(backupFolderName))
                    {
                        // Deletes recursively, removing everything inside the backup folder.
                        Directory.Delete(backupFolderName, true);
                    }
                    Logging.WriteToLog(LogType.INFO, "client backup folder deleted. folder name is " + backupFolderName);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so a cleanup that fails does not change the
                // result Update reports.
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);

            }
        } // method end here

        // ClientVersionXMl file will be completely re written again
        private static void UpdateClientVersionXMLFileContent()
        {
            try
            {
                string clientVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile;
                string serverVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ServerVersionXmlFile;

                // The server XML saved during Update becomes the new client XML, so the next run
                // compares against what was just installed. It keeps the server's root attributes,
                // and BackupFolderName is not among them unless the server sends it.
                XElement serverVersionAssembliesXml = XElement.Load(serverVersionXMLPath);
                serverVersionAssembliesXml.Save(clientVersionXMLPath);
                Logging.WriteToLog(LogType.INFO, "client version xml updated to " + clientVersionXMLPath);
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
                throw exc;
            }
        } // method end here

        internal void DeleteServerVersionXml()
        {
            try
            {
                string serverVersionXMLPath = WinBoxCommon.RootDirectory + Constants.ServerVersionXmlFile;

                // Missing files are ignored, and any error is only logged, so this is safe to call
                // on every path.
                if (File.Exists(serverVersionXMLPath))
                {
                    File.Delete(serverVersionXMLPath);  // client server version xml file in the client location also deleted.
                    Logging.WriteToLog(LogType.INFO, "serverversion xml from client location is deleted. " + serverVersionXMLPath);
                }
            }
            catch (Exception exc)
            {
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exc.Message);
            }
        } // method end here


        private static bool GenerateClientVersionXml()
        {
            try
            {
                // The old file is removed first so that the scan below does not list it as one of
                // the folder's files.
                if (File.Exists(WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile))
                    File.Delete(WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile);

                DirectoryInfo directoryInfo = new DirectoryInfo(WinBoxCommon.RootDirectory);
                // Only files directly in the root are listed; subfolders are not included.
                FileInfo[] files = directoryInfo.GetFiles("*.*");

                XmlTextWriter writer = new XmlTextWriter(WinBoxCommon.RootDirectory + Constants.ClientVersionXmlFile, System.Text.Encoding.UTF8);
                writer.WriteStartDocument(true);

                // The TimeStamp attribute on the root element is what Update checks to decide
                // whether this file has to be generated again.
                writer.WriteStartElement("LorveVioAssemblies");

                // Each WriteStartAttribute closes the attribute left open before it, so the
                // attributes are written one after another without explicit end calls.
                writer.WriteStartAttribute("TimeStamp");
                writer.WriteString(DateTime.UtcNow.ToString());

                // The updater's own version details go on the root element, and its exe and config
                // are left out of the per-file entries below.
                if (File.Exists(WinBoxCommon.RootDirectory + Constants.UpdaterExeName))
                {
                    FileVersionInfo updaterFileVersionInfo = FileVersionInfo.GetVersionInfo(WinBoxCommon.RootDirectory + Constants.UpdaterExeName);
                    writer.WriteStartAttribute("FileVersion");
                    writer.WriteString(updaterFileVersionInfo.FileVersion);
                    writer.WriteStartAttribute("FileBuildPart");
                    writer.WriteValue(updaterFileVersionInfo.FileBuildPart);
                    writer.WriteStartAttribute("FilePrivatePart");
                    writer.WriteValue(updaterFileVersionInfo.FilePrivatePart);
                    writer.WriteStartAttribute("AutoUpdaterPath");
                    writer.WriteString(WinBoxCommon.RootDirectory + Constants.UpdaterExeName);
                    writer.WriteStartAttribute("AutoUpdaterConfigFilePath");
                    writer.WriteString(WinBoxCommon.RootDirectory + Constants.UpdaterExeConfig);

                }

                foreach (FileInfo file in files)
                {
                    // The match is on the start of the name, so any file whose name begins with
                    // the updater exe or config name is also left out.
                    if (!file.Name.StartsWith(Constants.UpdaterExeName) && !file.Name.StartsWith(Constants.UpdaterExeConfig))
                    {
                        string localPath = file.DirectoryName + "\\" + file.Name;
                        writer.WriteStartElement("LorveVioAssembly");
                        writer.WriteStartAttribute("AssemblyName");
                        writer.WriteString(file.Name);
                        writer.WriteStartAttribute("Extension");
                        writer.WriteString(file.Extension);
                        FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(file.FullName);
                        writer.WriteStartAttribute("LastWriteTimeUtc");
                        // Times are written with the default ToString formatting, and
                        // ValidateUpdate reads them back with DateTime.TryParse.
                        writer.WriteString(file.LastWriteTimeUtc.ToString());
                        writer.WriteStartAttribute("CreationTimeUtc");
                        writer.WriteString(file.CreationTimeUtc.ToString());
                        writer.WriteStartAttribute("FileVersion");
                        writer.WriteString(fileVersionInfo.FileVersion);
                        writer.WriteStartAttribute("FileBuildPart");
                        writer.WriteValue(fileVersionInfo.FileBuildPart);
                        writer.WriteStartAttribute("FilePrivatePart");
                        writer.WriteValue(fileVersionInfo.FilePrivatePart);
                        writer.WriteStartAttribute("AssemblyHashCode");
                        writer.WriteString(System.Convert.ToString(file.GetHashCode()));
                        writer.WriteStartAttribute("AssemblyOriginalFilename");
                        writer.WriteString(fileVersionInfo.OriginalFilename);
                        writer.WriteStartAttribute("AssemblyLocalPath");
                        writer.WriteString(localPath);
                        writer.WriteEndAttribute();
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure returns false, and Update then sets the client XML to null and skips
                // the update.
                Logging.WriteToLog(LogType.ERROR, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message);
                return false;
            }
        }
    } // class end here
}
