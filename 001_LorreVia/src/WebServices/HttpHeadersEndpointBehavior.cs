using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace LorreVia.WebServices
{
    /// <summary>
    /// Adds the given HTTP headers (name, value) to every request the endpoint's client sends.
    /// </summary>
    public class HttpHeadersEndpointBehavior : IEndpointBehavior, IClientMessageInspector
    {
        private Dictionary<string, string> headers;

        public HttpHeadersEndpointBehavior(Dictionary<string, string> headers)
        {
            this.headers = headers;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            object property;
            HttpRequestMessageProperty httpRequest;
            if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                httpRequest = (HttpRequestMessageProperty)property;
            }
            else
            {
                httpRequest = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequest);
            }
            foreach (KeyValuePair<string, string> header in headers)
                httpRequest.Headers[header.Key] = header.Value;
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState) { }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
