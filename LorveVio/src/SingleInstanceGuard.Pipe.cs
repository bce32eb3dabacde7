    using System;
    using System.IO;
    using System.IO.Pipes;
    using System.Threading;

#region Second Instance Event arguments

    public sealed partial class ArgumentsEventArgs
    {
        /// <summary>
        /// Holds the arguments a later copy of the application was started with.
        /// </summary>
        public ArgumentsEventArgs(string[] args)
        {
            Args = args;
        }

        /// <summary>
        /// Returns the arguments a later copy of the application was started with.
        /// </summary>
        public string[] GetCurrentCommandLineArgs()
        {
            return Args;
        }
    }
    #endregion



    #region PreviousInstanceblocker
    public sealed partial class SingleInstanceGuard
    {
        /// <summary>
        /// Tells whether this copy created the mutex, so no other copy is running.
        /// </summary>
        public bool RunForFirstInstance()
        {
            return createdNew;
        }

        /// <summary>
        /// Starts listening, on a background thread, for later copies of the application.
        /// </summary>
        public void EnableRaisingEvents()
        {
            RegisterForNewInstanceEvents = true;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends this copy's arguments to the copy that is already running.
        /// </summary>
        public void SignalExistingInstance(string[] args)
        {
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", ApplicationGuid.ToString(), PipeDirection.Out))
            {
                client.Connect(5000);
                BinaryWriter writer = new BinaryWriter(client);
                writer.Write(args.Length);
                foreach (string arg in args)
                {
                    writer.Write(arg);
                }

                writer.Flush();
            }
        }

        /// <summary>
        /// Raises NewInstanceDetected with the arguments of each copy that connects.
        /// </summary>
        private void Listen()
        {
            while (RegisterForNewInstanceEvents)
            {
                using (NamedPipeServerStream server = new NamedPipeServerStream(ApplicationGuid.ToString(), PipeDirection.In))
                {
                    server.WaitForConnection();
                    if (!RegisterForNewInstanceEvents)
                    {
                        return;
                    }

                    try
                    {
                        BinaryReader reader = new BinaryReader(server);
                        string[] args = new string[reader.ReadInt32()];
                        for (int i = 0; i < args.Length; i++)
                        {
                            args[i] = reader.ReadString();
                        }

                        EventHandler<ArgumentsEventArgs> handler = NewInstanceDetected;
                        if (handler != null)
                        {
                            handler(this, new ArgumentsEventArgs(args));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A copy that went away before it sent its arguments is logged and ignored.
                        IxteVia.Logging.WriteToLog(IxteVia.LogType.SEVERE, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Stops listening and releases the mutex this copy owns.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (RegisterForNewInstanceEvents)
            {
                RegisterForNewInstanceEvents = false;

                // Wakes the listener from its wait so that it ends.
                try
                {
                    using (NamedPipeClientStream client = new NamedPipeClientStream(".", ApplicationGuid.ToString(), PipeDirection.Out))
                    {
                        client.Connect(1000);
                    }
                }
                catch (Exception ex)
                {
                    IxteVia.Logging.WriteToLog(IxteVia.LogType.SEVERE, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                }
            }

            if (MyMutex != null)
            {
                // Only the owning thread may release the mutex, and the finalizer's thread is not it.
                if (disposing && createdNew)
                {
                    MyMutex.ReleaseMutex();
                }

                MyMutex.Close();
                MyMutex = null;
            }
        }
    }
    #endregion
