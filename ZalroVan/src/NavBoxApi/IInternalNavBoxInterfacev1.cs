using Microsoft.Rest;
using Newtonsoft.Json;
using System;

namespace NavBoxApi
{
    /// <summary>
    /// The NavBox internal API as one client: its address, serializer settings, credentials and
    /// operation groups.
    /// </summary>
    public partial interface IInternalNavBoxInterfacev1 : IDisposable
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        Uri BaseUri { get; set; }

        /// <summary>
        /// Gets or sets json serialization settings.
        /// </summary>
        JsonSerializerSettings SerializationSettings { get; }

        /// <summary>
        /// Gets or sets json deserialization settings.
        /// </summary>
        JsonSerializerSettings DeserializationSettings { get; }

        /// <summary>
        /// Subscription credentials which uniquely identify client subscription.
        /// </summary>
        ServiceClientCredentials Credentials { get; }

        IAuth Auth { get; }

        ICommon Common { get; }

        IEcdis Ecdis { get; }

        INavStation NavStation { get; }

        INavTracker NavTracker { get; }
    }
}
