using System;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Text;

namespace ZalroVan.OfflineTransport.NavBoxTransportSecurity
{
    /// <summary>
    /// Adds the NavBox credentials to each request of the NavBox service: a header holding user
    /// name, password and the NavBox's current time, joined by the delimiter, encrypted with the
    /// NavBox's RSA key (OAEP) and written in base64.
    /// </summary>
    public class ClientMessageInspector : IClientMessageInspector
    {
        public const string HeaderName = "Credentials";
        public const string HeaderNamespace = "http://NavBoxServiceHosting/Security";
        public const string CredentialsDelimiter = "#u3g@";

        private static string _userName;
        private static string _password;

        public static void SetCredentials(string userName, string password)
        {
            _userName = userName;
            _password = password;
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            var credentials = string.Join(CredentialsDelimiter, _userName, _password,
                Credentials.ServerDateTime.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
            var encrypted = Cryptographer.RsaServiceProvider.Encrypt(Encoding.UTF8.GetBytes(credentials), true);
            request.Headers.Add(MessageHeader.CreateHeader(HeaderName, HeaderNamespace, Convert.ToBase64String(encrypted)));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
