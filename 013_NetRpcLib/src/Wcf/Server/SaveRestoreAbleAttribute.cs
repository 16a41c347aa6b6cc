/*
 * Service behavior that, when applied as an attribute on a service class, attaches one request
 * inspector to every endpoint of the host. During dispatch setup it first maps each request body
 * wrapper to its operation across all endpoint contracts. It then hands that map to a single
 * SaveRestoreExtension shared by all endpoint dispatchers. The other two IServiceBehavior members
 * are empty because only dispatch needs changing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Collections.ObjectModel;
using System.Xml;

namespace NetRpcLib.Wcf.Server
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SaveRestoreAbleAttribute : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
            
        }
        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
            Dictionary<XmlQualifiedName, OperationDescription> dispatchDictionary = 
                new Dictionary<XmlQualifiedName, OperationDescription>();
            foreach (ServiceEndpoint endpoint in serviceHostBase.Description.Endpoints)
            {
                foreach (OperationDescription opDescription in endpoint.Contract.Operations)
                {

                    // Messages[0] is the request message, and its wrapper name and namespace match
                    // the first element of an incoming body. For example, an operation setECG31
                    // yields the key (setECG31, contract namespace).
                    XmlQualifiedName operationNamespace = new XmlQualifiedName(opDescription.Messages[0].Body.WrapperName, 
                                                                               opDescription.Messages[0].Body.WrapperNamespace);
                    // Several endpoints can expose the same contract, so a repeated key is skipped
                    // rather than added, since Dictionary.Add would throw on it.
                    if (!dispatchDictionary.ContainsKey(operationNamespace))
                    {
                        dispatchDictionary.Add(operationNamespace, opDescription);
                    }

                }
            }

            //add the message inspector to the dispatcher
            SaveRestoreExtension inspector = new SaveRestoreExtension(dispatchDictionary);
            foreach (ChannelDispatcherBase chBase in serviceHostBase.ChannelDispatchers)
            {

                ChannelDispatcher channelDispatcher = chBase as ChannelDispatcher;
                foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                {
                    
                    // The same inspector instance and its dictionary serve concurrent requests
                    // from every endpoint.
                    endpointDispatcher.DispatchRuntime.MessageInspectors.Add(inspector);

                }
            }
        }
        public void Validate(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
        }
    }
}
