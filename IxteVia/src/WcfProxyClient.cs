namespace IxteVia
{
    using System.Reflection;
    using System.Xml.Linq;
    using IxteVia.CalranexCentralWcfProxy;

    /// <summary>
    /// This class is used to perform common wcf service proxy operations.
    /// </summary>
    public class WcfProxyClient
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WcfProxyClient class.
        /// </summary>
        public WcfProxyClient()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// This prop is used to get wcf proxy object.
        /// </summary>
        private static CalranexCentralServiceClient proxy = new CalranexCentralServiceClient();

        /// <summary>
        /// Gets wcf proxy object.
        /// </summary>
        public static CalranexCentralServiceClient Proxy
        {
            get
            {
                // This single client is created by the static initializer and shared by every
                // caller; one that a failed call has faulted is replaced.
                if (proxy.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    proxy.Abort();
                    proxy = new CalranexCentralServiceClient();
                }

                return proxy;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Get server version XML.
        /// </summary>
        /// <returns>Server version XML.</returns>
        public static XElement GetServerVersionXML()
        {
            // Stays null when the service returns null or empty text, or when the call or parse
            // throws.
            XElement xResult = null;

            try
            {
                // Get result in xml format.
                string sResult = Proxy.GetServerVersionXml();

                // Convert to xml elements.
                if (!string.IsNullOrEmpty(sResult))
                {
                    // Throws XmlException unless the text has a single root element; the catch
                    // below logs it.
                    xResult = XElement.Parse(sResult);
                }
            }
            catch (System.Exception ex)
            {
                // The error is logged at INFO and not rethrown, so callers only see the null
                // result.
                Logging.WriteToLog(LogType.INFO, MethodBase.GetCurrentMethod().DeclaringType.Name,
               MethodBase.GetCurrentMethod().Name, ex.Message);
            }

            return xResult;
        }

        #endregion
    }
}
