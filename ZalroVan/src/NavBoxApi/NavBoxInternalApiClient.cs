using Microsoft.Rest;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace NavBoxApi
{
    /// <summary>
    /// InternalNavBoxInterface defines the API, base path is defined as an absolute
    /// in the sample here, the Postman and CSProj will have to be changed to
    /// so it can be tested
    /// </summary>
    public class NavBoxInternalApiClient : ServiceClient<NavBoxInternalApiClient>, IInternalNavBoxInterfacev1, IDisposable
    {
        /// <summary>
        /// The base URI of the service.
        /// </summary>
        public System.Uri BaseUri { get; set; }

        /// <summary>
        /// Gets or sets json serialization settings.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Gets or sets json deserialization settings.
        /// </summary>
        public JsonSerializerSettings DeserializationSettings { get; private set; }

        /// <summary>
        /// Subscription credentials which uniquely identify client subscription.
        /// </summary>
        public ServiceClientCredentials Credentials { get; private set; }

        /// <summary>
        /// Gets the IAuth.
        /// </summary>
        public virtual IAuth Auth { get; private set; }

        /// <summary>
        /// Gets the ICommon.
        /// </summary>
        public virtual ICommon Common { get; private set; }

        /// <summary>
        /// Gets the IEcdis.
        /// </summary>
        public virtual IEcdis Ecdis { get; private set; }

        /// <summary>
        /// Gets the INavStation.
        /// </summary>
        public virtual INavStation NavStation { get; private set; }

        /// <summary>
        /// Gets the INavTracker.
        /// </summary>
        public virtual INavTracker NavTracker { get; private set; }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        protected NavBoxInternalApiClient(params DelegatingHandler[] handlers) : base(handlers)
        {
            // Every constructor chain reaches Initialize exactly once, through this or the
            // root-handler constructor. That makes the operation groups, default address and
            // serializer settings always present before any other constructor body runs.
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle requests.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        protected NavBoxInternalApiClient(HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : base(rootHandler, handlers)
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        protected NavBoxInternalApiClient(System.Uri baseUri, params DelegatingHandler[] handlers) : this(handlers)
        {
            // baseUri is checked after Initialize has already run, so a null argument throws even
            // though a default address was set. The instance is never returned to the caller.
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            this.BaseUri = baseUri;
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle requests.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        protected NavBoxInternalApiClient(System.Uri baseUri, HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : this(rootHandler, handlers)
        {
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            this.BaseUri = baseUri;
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public NavBoxInternalApiClient(ServiceClientCredentials credentials, params DelegatingHandler[] handlers) : this(handlers)
        {
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            // Credentials is assigned before InitializeServiceClient, so the credentials object
            // can see this client, including its default BaseUri, when it attaches itself to the
            // HTTP pipeline.
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                this.Credentials.InitializeServiceClient(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle requests.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public NavBoxInternalApiClient(ServiceClientCredentials credentials, HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : this(rootHandler, handlers)
        {
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                this.Credentials.InitializeServiceClient(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public NavBoxInternalApiClient(System.Uri baseUri, ServiceClientCredentials credentials, params DelegatingHandler[] handlers) : this(handlers)
        {
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            this.BaseUri = baseUri;
            // This constructor checks only baseUri. When credentials is null, the property stays
            // null and InitializeServiceClient is skipped, so requests go out without credential
            // handling.
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                this.Credentials.InitializeServiceClient(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the NavBoxInternalApiClient class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='credentials'>
        /// Required. Subscription credentials which uniquely identify client
        /// subscription.
        /// </param>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle requests.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public NavBoxInternalApiClient(System.Uri baseUri, ServiceClientCredentials credentials, HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : this(rootHandler, handlers)
        {
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            if (credentials == null)
            {
                throw new System.ArgumentNullException("credentials");
            }
            // BaseUri and Credentials are set only after both null checks pass, so a failed check
            // never leaves a half-configured instance behind.
            this.BaseUri = baseUri;
            this.Credentials = credentials;
            if (this.Credentials != null)
            {
                // This runs last so the credentials see the caller's BaseUri, not the default
                // address from Initialize.
                this.Credentials.InitializeServiceClient(this);
            }
        }

        /// <summary>
        /// Initializes client properties.
        /// </summary>
        private void Initialize()
        {
            // The operation groups are created with this partly built client. They should only
            // store the reference, because BaseUri, the serializer settings and the credentials
            // are not yet set at this point.
            this.Auth = new Auth(this);
            this.Common = new Common(this);
            this.Ecdis = new Ecdis(this);
            this.NavStation = new NavStation(this);
            this.NavTracker = new NavTracker(this);
            // This sets a default service address on every construction. Constructors that take
            // baseUri overwrite it only after Initialize has run through constructor chaining, so
            // the supplied value wins. If this assignment were moved after those constructors'
            // bodies, it would undo the caller's address.
            this.BaseUri = new System.Uri("http://localhost:5444");
            // Request bodies are written with ISO dates in UTC, and null members are omitted
            // rather than sent as JSON null. Reference loops are serialized rather than rejected.
            // The read-only resolver keeps read-only model properties out of outgoing JSON, and
            // the TimeSpan converter writes durations in ISO 8601 form, for example PT1H30M for
            // ninety minutes.
            this.SerializationSettings = new Newtonsoft.Json.JsonSerializerSettings
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new Microsoft.Rest.Serialization.ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Microsoft.Rest.Serialization.Iso8601TimeSpanConverter()
                    }
            };
            // Responses are read with the same date, UTC, null and converter rules as requests.
            // Indented formatting is left out because it only affects output. This keeps values
            // that round-trip through the client, such as a DateTime, in UTC on both sides.
            this.DeserializationSettings = new Newtonsoft.Json.JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new Microsoft.Rest.Serialization.ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Microsoft.Rest.Serialization.Iso8601TimeSpanConverter()
                    }
            };
        }
    }
}
