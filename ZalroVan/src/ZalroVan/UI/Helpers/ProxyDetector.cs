/*
 * Works out how the app reaches its back-end check-connection endpoint: directly, through the
 * system default proxy, or through that proxy with credentials. DetectProxy tries, in order,
 * stored credentials (only when a known proxy address is given), then no credentials, then a
 * dialog where the user types them, and stops at the first success. Every probe goes through
 * TryToConnect. All attempts set Credentials on the one default proxy object, so a returned Proxy
 * carries whichever credentials worked. An empty result means a direct connection or no working
 * proxy connection.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Threading;

namespace ZalroVan.UI.Helpers
{
    internal class ProxyDetectionResult
    {
        public IWebProxy Proxy { get; set; }
        public string ProxyUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    internal class ProxyDetector
    {
        private enum ConnectionResult
        {
            Succeeded,
            Failed,
            NeedAuthorization,
            WrongCredentials
        }

        /// <summary>
        /// The probe address is built once from app settings; a single slash separates the base
        /// from the relative path, whether or not the base has a trailing slash.
        /// </summary>
        static string _serverAddress = System.Configuration.ConfigurationManager.AppSettings ["NavtrackerBackEndApiBaseAddress"].TrimEnd ('/') + "/" + "api/v1/diagnostic/check-connection";
        public static ProxyDetectionResult DetectProxy (Dispatcher dispatcher, string knownProxyAddress, string storedUserName, string storedPassword)
        {
            var proxy = WebRequest.DefaultWebProxy;
            var proxyServer = proxy.GetProxy(new Uri(_serverAddress));
            // GetProxy returns the destination itself when the request bypasses the proxy, and an
            // empty result then stands for a direct connection.
            if (string.Compare (proxyServer.AbsoluteUri, _serverAddress, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return new ProxyDetectionResult ();
            }

            // The known address only decides whether stored credentials are tried; the probe still
            // goes through the default proxy.
            if (!string.IsNullOrWhiteSpace (knownProxyAddress))
            {
                proxy.Credentials = new NetworkCredential (storedUserName, storedPassword);
                var knownResult = TryToConnect (proxy);
                if (knownResult == ConnectionResult.Succeeded)
                {
                    return new ProxyDetectionResult ()
                    {
                        UserName = storedUserName,
                        Password = storedPassword,
                        Proxy = proxy,
                        ProxyUrl = proxyServer.AbsoluteUri
                    };
                }
                else
                {
                    // Credentials are cleared so the next probe is anonymous, and a 407 then maps
                    // to NeedAuthorization rather than WrongCredentials.
                    proxy.Credentials = null;
                }
            }

            // A proxy that needs no login reports only its Host as ProxyUrl. NeedAuthorization and
            // WrongCredentials fall through to the dialog below.
            switch (TryToConnect(proxy))
            {
                case ConnectionResult.Succeeded:
                    return new ProxyDetectionResult ()
                    {
                        Proxy = proxy,
                        ProxyUrl = proxyServer.Host
                    };

                case ConnectionResult.Failed:
                    return new ProxyDetectionResult ();
            }

            var result = new ProxyDetectionResult ();
            // Invoke blocks this thread until the dialog closes, so result is filled before the
            // return below; if the dialog is not confirmed, result stays empty.
            dispatcher.Invoke(() =>
            {
                // Each attempt made from the dialog sets the shared proxy's credentials before
                // probing.
                bool connectCallback(string name, string password)
                {
                    proxy.Credentials = new NetworkCredential (name, password);
                    return TryToConnect(proxy) == ConnectionResult.Succeeded;
                }

                var dlg = new Controls.ProxyServerSettingsDialog(proxyServer.Host, connectCallback);
                dlg.ShowDialog ();
                if (dlg.DialogResult == true)
                {
                    result.UserName = dlg.UserName;
                    result.Password = dlg.Password;
                    result.ProxyUrl = proxyServer.AbsoluteUri;
                    proxy.Credentials = new NetworkCredential(result.UserName, result.Password);
                    result.Proxy = proxy;
                }
            });
            return result;
        }

        static ConnectionResult TryToConnect (IWebProxy proxy)
        {
            // WebRequest seem to cache some internal data about proxy server supported authentication.
            // To make works decent, we need to make uniq request to the server.

            try
            {
                var serverAddress = _serverAddress;
                var parts = serverAddress.Split('/');
                // A tick-count query parameter makes each probe a distinct URL; '&' joins it when
                // the last path segment already holds a '?', and '?' is used otherwise.
                if (parts[parts.Length - 1].Contains("?"))
                {
                    serverAddress += "&nocache=" + DateTime.Now.Ticks;
                }
                else
                {
                    serverAddress += "?nocache=" + DateTime.Now.Ticks;
                }
                var client = WebRequest.Create (serverAddress);
                client.Method = "GET";
                client.Proxy = proxy;
                using (client.GetResponse())
                {
                    return ConnectionResult.Succeeded;
                }
            }
            catch (WebException e)
            {
                // A 407 proxy authentication failure is recognised from the message text; whether
                // credentials were set separates a missing login from a rejected one.
                if (0 <= e.Message.IndexOf ("(407)", StringComparison.Ordinal))
                {
                    return (proxy.Credentials != null) ? ConnectionResult.WrongCredentials : ConnectionResult.NeedAuthorization;
                }
                return ConnectionResult.Failed;
            }
            catch (Exception)
            {
                return ConnectionResult.Failed;
            }
        }
    }
}
