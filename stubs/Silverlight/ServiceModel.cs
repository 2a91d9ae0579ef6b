// Stand-in for the Silverlight runtime's System.ServiceModel.ClientBase: the plug-in raises a call's completion on the
// thread that made the call, where Mono's ClientBase raises it on a pool thread.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace SilverlightHost
{
    /// <summary>
    /// A service client whose asynchronous calls complete on the caller's synchronization context.
    /// </summary>
    public abstract class ClientBase<TChannel> : System.ServiceModel.ClientBase<TChannel> where TChannel : class
    {
        /// <summary>
        /// Creates a client for the configuration's one endpoint.
        /// </summary>
        protected ClientBase()
        {
        }

        /// <summary>
        /// Creates a client for the named endpoint of the configuration.
        /// </summary>
        protected ClientBase(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Creates a client for the named endpoint of the configuration at another address.
        /// </summary>
        protected ClientBase(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Creates a client for the named endpoint of the configuration at another address.
        /// </summary>
        protected ClientBase(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Creates a client with the given binding and address.
        /// </summary>
        protected ClientBase(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Starts a call whose completion is posted to the calling thread's synchronization context.
        /// </summary>
        protected new void InvokeAsync(BeginOperationDelegate beginOperationDelegate, object[] inValues,
            EndOperationDelegate endOperationDelegate, SendOrPostCallback operationCompletedCallback, object userState)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            base.InvokeAsync(beginOperationDelegate, inValues, endOperationDelegate,
                state => context.Post(operationCompletedCallback, state), userState);
        }
    }
}
