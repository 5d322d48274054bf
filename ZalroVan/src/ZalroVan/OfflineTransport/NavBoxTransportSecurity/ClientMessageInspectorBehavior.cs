/*
 * Attaches the ClientMessageInspector to a WCF client endpoint, so each outgoing request gets the
 * encrypted credentials header. The element class lets configuration declare the behavior, and WCF
 * calls CreateBehavior to build it.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ZalroVan.OfflineTransport.NavBoxTransportSecurity
{
    /// <summary>
    /// Puts the ClientMessageInspector on a client endpoint of the NavBox service.
    /// </summary>
    public class ClientMessageInspectorBehavior : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each endpoint gets its own inspector instance, but the credentials it sends are
            // static and shared by all.
            clientRuntime.ClientMessageInspectors.Add(new ClientMessageInspector());
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }

    /// <summary>
    /// The behavior as App.config names it (navBoxTransportSecurity) for the NavBoxEndpoint.
    /// </summary>
    public class ClientMessageInspectorBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            // WCF checks the configured behavior against this type.
            get { return typeof(ClientMessageInspectorBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new ClientMessageInspectorBehavior();
        }
    }
}
