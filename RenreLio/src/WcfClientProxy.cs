using System;
using System.Xml.Linq;

namespace RenreLio
{
    internal class WcfClientProxy
    {
        #region Static Properties

        /// <summary>
        /// One client instance is created when the type is first used and shared by every call; a
        /// client that a failed call has faulted is replaced on the next use.
        /// </summary>
        private static CalranexCentralWcfProxy.CalranexCentralServiceClient _proxy = new CalranexCentralWcfProxy.CalranexCentralServiceClient();

        internal static CalranexCentralWcfProxy.CalranexCentralServiceClient Proxy
        {
            get
            {
                if (WcfClientProxy._proxy.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    WcfClientProxy._proxy.Abort();
                    WcfClientProxy._proxy = new CalranexCentralWcfProxy.CalranexCentralServiceClient();
                }
                return WcfClientProxy._proxy;
            }
        }
        #endregion

        /// <summary>
        /// Returns null when the service returns an empty string, when the call fails, or when the
        /// reply is not well-formed XML; callers must handle null.
        /// </summary>
        public static XElement GetServerVersionXML()
        {
            XElement serverVersionElement = null;
            try
            {
                String serverVersionXML = Proxy.GetServerVersionXml();
                if (!String.IsNullOrEmpty(serverVersionXML))
                {
                    serverVersionElement = XElement.Parse(serverVersionXML);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, at INFO level, and are not rethrown.
                Logging.WriteToLog(LogType.INFO, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return serverVersionElement;
        }
    }
}
