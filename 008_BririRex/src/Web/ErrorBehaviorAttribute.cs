/*
 * Routes a WCF service's unhandled operation errors to a handler type named on the attribute. When
 * the host opens, Validate first rejects a type that is null or does not implement IErrorHandler.
 * ApplyDispatchBehavior then creates one instance of the type and adds that same instance to every
 * channel dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace BririRex.Web
{
    /// <summary>
    /// Comportamento de serviço que registra o tratador de erros informado (um IErrorHandler) em
    /// todos os canais do serviço.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ErrorBehaviorAttribute : Attribute, IServiceBehavior
    {
        /// <summary>
        /// Tipo do tratador de erros (precisa implementar IErrorHandler e ter construtor sem parâmetros)
        /// </summary>
        public Type ErrorHandlerType { get; private set; }

        public ErrorBehaviorAttribute(Type errorHandlerType)
        {
            this.ErrorHandlerType = errorHandlerType;
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Fails host opening with InvalidOperationException, and with a null type the name in
            // the message is empty. Whether the type has a parameterless constructor is not
            // checked here.
            if (ErrorHandlerType == null || !typeof(IErrorHandler).IsAssignableFrom(ErrorHandlerType))
                throw new InvalidOperationException(string.Format("O tipo {0} não implementa IErrorHandler", ErrorHandlerType));
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // One instance is shared by every dispatcher, so the handler must cope with concurrent
            // calls. Activator.CreateInstance throws if the type has no public parameterless
            // constructor, which stops the host from opening.
            IErrorHandler tratador = (IErrorHandler)Activator.CreateInstance(ErrorHandlerType);

            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher != null)
                    dispatcher.ErrorHandlers.Add(tratador);
            }
        }
    }
}
