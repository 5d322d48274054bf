using System;
using System.Net;

namespace ZalroVan.Configurations
{
    /// <summary>
    /// A simple implementation of System.Net.WebClient supporting different timeouts.
    /// </summary>
    class PatientWebClient : WebClient
    {
        private readonly TimeSpan _timeout;

        public PatientWebClient(TimeSpan? timeout = null)
        {
            if (timeout != null)
            {
                _timeout = timeout.Value;
            }
            else
            {
                // for compatibility with the default value of the HttpWebRequest.Timeout property 
                _timeout = TimeSpan.FromMinutes(5.0);
            }
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var webRequest = base.GetWebRequest(address);
            if (webRequest == null)
            {
                webRequest = WebRequest.Create(address);
            }

            webRequest.Timeout = (int)_timeout.TotalMilliseconds;

            return webRequest;
        }
    }
}
