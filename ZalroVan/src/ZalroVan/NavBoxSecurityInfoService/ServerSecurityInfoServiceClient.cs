namespace ZalroVan.NavBoxSecurityInfoService
{
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>
    /// The NavBox's time and the public key that the SOAP security layer encrypts with.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "ServerSecurityInfo", Namespace = "http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public class ServerSecurityInfo
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string XmlKey { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ServerSecurityInfoServiceClient : ClientBase<IServerSecurityInfoService>, IServerSecurityInfoService
    {
        public ServerSecurityInfoServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServerSecurityInfoServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public ServerSecurityInfo GetServerInfo()
        {
            return base.Channel.GetServerInfo();
        }

        public Task<ServerSecurityInfo> GetServerInfoAsync()
        {
            return base.Channel.GetServerInfoAsync();
        }

        public bool CheckConnection()
        {
            return base.Channel.CheckConnection();
        }

        public Task<bool> CheckConnectionAsync()
        {
            return base.Channel.CheckConnectionAsync();
        }
    }
}
