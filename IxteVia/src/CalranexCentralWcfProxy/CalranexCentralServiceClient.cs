namespace IxteVia.CalranexCentralWcfProxy
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.IO;
    using System.ServiceModel;

    /// <summary>
    /// Calranex central service client.
    /// </summary>
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class CalranexCentralServiceClient : ClientBase<ICalranexCentralService>, ICalranexCentralService
    {

        #region Constructors.

        public CalranexCentralServiceClient()
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public CalranexCentralServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// Service status.
        /// </summary>
        /// <returns>
        /// String.
        /// </returns>
        public string ServiceStatus()
        {
            return Channel.ServiceStatus();
        }

        /// <summary>
        /// Get file stream.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>
        /// File stream.
        /// </returns>
        public Stream GetFileStream(string filePath)
        {
            return Channel.GetFileStream(filePath);
        }

        /// <summary>
        /// Get server version xml.
        /// </summary>
        /// <returns>
        /// Server version xml string
        /// </returns>
        public string GetServerVersionXml()
        {
            return Channel.GetServerVersionXml();
        }

        /// <summary>
        /// Get menu hierarchy.
        /// </summary>
        /// <returns>Menu hierarchy xml string as return value.</returns>
        public string GetMenuHierarchy()
        {
            return Channel.GetMenuHierarchy();
        }

        /// <summary>
        /// Get product details.
        /// </summary>
        /// <param name="productId">Product id</param>
        /// <returns>
        /// Product details xml string as return value.
        /// </returns>
        public string GetProductDetials(string productId)
        {
            return Channel.GetProductDetials(productId);
        }

        /// <summary>
        /// Get search details.
        /// </summary>
        /// <returns>Search details xml as return value.</returns>
        public string GetSearchDetails()
        {
            return Channel.GetSearchDetails();
        }

        #endregion
    }
}
