using RenreLio.CalranexCentralWcfProxy;
using System.IO;
using System.ServiceModel;
using System.Windows;

namespace RenreLio.CalranexCentralWcfProxy
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CalranexCentralServiceClient : System.ServiceModel.ClientBase<ICalranexCentralService>, ICalranexCentralService
    {

        public CalranexCentralServiceClient()
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CalranexCentralServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CalranexCentralServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string ServiceStatus()
        {
            return base.Channel.ServiceStatus();
        }

        public System.IO.Stream GetFileStream(string filePath)
        {
            return base.Channel.GetFileStream(filePath);
        }

        public string GetServerVersionXml()
        {
            return base.Channel.GetServerVersionXml();
        }

        public string GetMenuHierarchy()
        {
            return base.Channel.GetMenuHierarchy();
        }

        public string GetProductDetials(string productId)
        {
            return base.Channel.GetProductDetials(productId);
        }

        public string GetSearchDetails()
        {
            return base.Channel.GetSearchDetails();
        }
    }
}
