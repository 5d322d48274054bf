using System;
using System.Net;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.NavTracker
{
    /// <summary>
    /// Describes this program and the machine it runs on to the back end, at sign-in and with each
    /// log entry.
    /// </summary>
    internal static class ClientDataManager
    {
        public static ClientInfo ClientInfo { get; } = new ClientInfo(VersionManager.ApplicationName,
            VersionManager.CurrentVersion, Environment.MachineName, Environment.OSVersion.VersionString, Dns.GetHostName());
    }
}
