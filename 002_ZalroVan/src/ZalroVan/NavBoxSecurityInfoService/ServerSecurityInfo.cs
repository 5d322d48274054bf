using System;
using System.Runtime.Serialization;

namespace ZalroVan.NavBoxSecurityInfoService
{
    /// <summary>
    /// The NavBox's answer to the security handshake: its clock and the RSA public key (as XML)
    /// that the credentials sent to its NavBox service are encrypted with.
    /// </summary>
    [DataContract(Name = "ServerSecurityInfo", Namespace = "http://schemas.datacontract.org/2004/07/NavBoxServiceHosting")]
    public class ServerSecurityInfo
    {
        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public string XmlKey { get; set; }
    }
}
