using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NavBox.ConfigUtil;
using ZalroVan.Auxiliary;

namespace ZalroVan.BL.ServiceMode
{
    /// <summary>
    /// Finds the NavBoxes of the local network: broadcasts a discovery request on the NavBox
    /// service port (UDP) and collects, for a few seconds, the NavBox info that each NavBox answers
    /// with, in the form of NavBoxInfo.xml.
    /// </summary>
    internal class NavBoxAutoDiscover
    {
        private const int DiscoveryPort = 8007;
        private const string DiscoveryRequest = "NavBoxDiscover";
        private static readonly TimeSpan AnswerTime = TimeSpan.FromSeconds(3);

        public List<NavBoxInfo> DiscoverNavBoxes()
        {
            var navBoxes = new List<NavBoxInfo>();
            using (var client = new UdpClient())
            {
                client.EnableBroadcast = true;
                client.Client.ReceiveTimeout = (int)AnswerTime.TotalMilliseconds;
                var request = Encoding.UTF8.GetBytes(DiscoveryRequest);
                client.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, DiscoveryPort));

                var end = DateTime.UtcNow + AnswerTime;
                while (DateTime.UtcNow < end)
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] answer;
                    try
                    {
                        answer = client.Receive(ref sender);
                    }
                    catch (SocketException)
                    {
                        break;
                    }

                    try
                    {
                        navBoxes.Add(Serializer.DeserializeFromString<NavBoxInfo>(Encoding.UTF8.GetString(answer)));
                    }
                    catch (InvalidOperationException)
                    {
                        // Not a NavBox's answer.
                    }
                }
            }
            return navBoxes;
        }
    }
}
