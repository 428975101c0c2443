// Stand-in for LordaLia.TicketServer.Client's TicketHandlerEndpointBehavior: the WCF endpoint
// behaviour that carries the ticket client on a channel. The stand-in's client never holds a
// ticket, so there is nothing to add to the channel's messages.
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace LordaLia.TicketServer.Client
{
    public class TicketHandlerEndpointBehavior : IEndpointBehavior
    {
        public TicketServerClient TicketServerClient { get; set; }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
