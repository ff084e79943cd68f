/*
 * Passes URL update requests on to UpdateRequested subscribers, raising the event on the main
 * thread through IMainThreadDispatcher.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.CId.Configurations;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Instance, typeof(IUrlUpdateRequester))]
    public class UrlUpdateRequester : IUrlUpdateRequester
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public UrlUpdateRequester(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public event Action<UrlType> UpdateRequested;


        public void RequestUpdate(UrlType urlType)
        {
            // The dispatch is not awaited, so RequestUpdate returns before the handlers run. The
            // subscriber list is read only when the dispatched action executes.
            _mainThreadDispatcher.ExecuteAsync(() => UpdateRequested?.Invoke(urlType), priority: DispatcherPriority.Normal, cancellationToken: PublicCancellationToken.None);
        }
    }
}
