/*
 * Publishes a ViewShown event each time RaiseEvent is called. FirstViewShownProvider listens to
 * this event.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] { typeof(IUIThreadViewShownEventSource) })]
    public class UIThreadViewShownEventSource : IUIThreadViewShownEventSource
    {
        public event Action ViewShown;

        public void RaiseEvent()
        {
            // Raises the event on the calling thread; nothing here switches threads.
            ViewShown.Raise();
        }
    }
}
