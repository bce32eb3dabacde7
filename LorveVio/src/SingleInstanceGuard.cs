    using System;

    using Microsoft.Win32;

    using System.Runtime.InteropServices;




#region Second Instance Event arguments

    public sealed partial class ArgumentsEventArgs : EventArgs
    {
        private string[] Args;
    }
    #endregion



    #region PreviousInstanceblocker
    /// <summary>
    /// Provides a method to detect whether there is already another instance running of the specified.
    /// </summary>
    public sealed partial class SingleInstanceGuard : IDisposable
    {
        
        #region Members

        private System.Threading.Mutex MyMutex;

        private System.Guid ApplicationGuid = System.Guid.Empty;


        private bool createdNew;

        /// <summary>
        /// Generates an event when there is  an attempt to start a new instance of the application;
        /// </summary>
        public event EventHandler<ArgumentsEventArgs> NewInstanceDetected;

        /// <summary>
        /// Indicates whether the application should raise the new instance event
        /// </summary>
        private bool RegisterForNewInstanceEvents = false;
        #endregion


        public SingleInstanceGuard(Guid appGuid)
        {

            //Create the Global Unique Mutex for the Application

            ApplicationGuid = appGuid;
            // Requests ownership on creation; createdNew becomes true only if this call created the
            // mutex, so no other copy holds the same GUID name. Without a Global\ prefix the name
            // is per session.
            MyMutex = new System.Threading.Mutex(true, appGuid.ToString(), out createdNew);

        }

        ~SingleInstanceGuard()
        {
            Dispose(false);
        }

        ///Dispose the object
        public void Dispose()
        {
            Dispose(true);
            // The finalizer's Dispose(false) is no longer needed once disposed explicitly.
            GC.SuppressFinalize(this);
        }

    }
    #endregion
