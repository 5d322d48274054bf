using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace ZalroVan.NavBoxSecurityInfoService
{
    /// <summary>
    /// Client of the NavBox's security info service (NavBoxServiceHosting/SecurityInfoService).
    /// </summary>
    public class ServerSecurityInfoServiceClient : ClientBase<IServerSecurityInfoService>, IServerSecurityInfoService
    {
        public ServerSecurityInfoServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ServerSecurityInfoServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public ServerSecurityInfo GetServerInfo()
        {
            return Channel.GetServerInfo();
        }

        public Task<ServerSecurityInfo> GetServerInfoAsync()
        {
            return Channel.GetServerInfoAsync();
        }

        public bool CheckConnection()
        {
            return Channel.CheckConnection();
        }

        public Task<bool> CheckConnectionAsync()
        {
            return Channel.CheckConnectionAsync();
        }
    }
}
