using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using ZalroVan.NavBoxSecurityInfoService;

namespace ZalroVan.NavBoxSecurityInfoService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "NavBoxSecurityInfoService.IServerSecurityInfoService")]
    public interface IServerSecurityInfoService
    {
        [OperationContractAttribute(Action = "http://tempuri.org/IServerSecurityInfoService/GetServerInfo", ReplyAction = "http://tempuri.org/IServerSecurityInfoService/GetServerInfoResponse")]
        ServerSecurityInfo GetServerInfo();

        [OperationContractAttribute(Action = "http://tempuri.org/IServerSecurityInfoService/GetServerInfo", ReplyAction = "http://tempuri.org/IServerSecurityInfoService/GetServerInfoResponse")]
        Task<ServerSecurityInfo> GetServerInfoAsync();

        [OperationContractAttribute(Action = "http://tempuri.org/IServerSecurityInfoService/CheckConnection", ReplyAction = "http://tempuri.org/IServerSecurityInfoService/CheckConnectionResponse")]
        [return: MessageParameterAttribute(Name = "isBusy")]
        bool CheckConnection();

        [OperationContractAttribute(Action = "http://tempuri.org/IServerSecurityInfoService/CheckConnection", ReplyAction = "http://tempuri.org/IServerSecurityInfoService/CheckConnectionResponse")]
        [return: MessageParameterAttribute(Name = "isBusy")]
        Task<bool> CheckConnectionAsync();
    }
}
