namespace RenreLio.CalranexCentralWcfProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CalranexCentralWcfProxy.ICalranexCentralService")]
    public interface ICalranexCentralService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/ServiceStatus", ReplyAction="http://tempuri.org/ICalranexCentralService/ServiceStatusResponse")]
        string ServiceStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/GetFileStream", ReplyAction="http://tempuri.org/ICalranexCentralService/GetFileStreamResponse")]
        System.IO.Stream GetFileStream(string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/GetServerVersionXml", ReplyAction="http://tempuri.org/ICalranexCentralService/GetServerVersionXmlResponse")]
        string GetServerVersionXml();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/GetMenuHierarchy", ReplyAction="http://tempuri.org/ICalranexCentralService/GetMenuHierarchyResponse")]
        string GetMenuHierarchy();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/GetProductDetials", ReplyAction="http://tempuri.org/ICalranexCentralService/GetProductDetialsResponse")]
        string GetProductDetials(string productId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICalranexCentralService/GetSearchDetails", ReplyAction="http://tempuri.org/ICalranexCentralService/GetSearchDetailsResponse")]
        string GetSearchDetails();
    }
}
