/*
 * Latches the moment the first view is shown. The constructor subscribes to the view-shown event
 * source, and the first ViewShown sets IsShown to true, raises IsShownChanged once and detaches.
 * Later ViewShown events no longer reach this class.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] { typeof(IFirstViewShownProvider) })]
    public class FirstViewShownProvider : IFirstViewShownProvider
    {
        private readonly IUIThreadViewShownEventSource _viewShownEventSource;

        public FirstViewShownProvider(IUIThreadViewShownEventSource viewShownEventSource)
        {
            _viewShownEventSource = viewShownEventSource;
            _viewShownEventSource.ViewShown += OnViewShown;
        }

        public event Action IsShownChanged;

        // Only ever goes from false to true, and never back.
        public bool IsShown { get; private set; }

        private void OnViewShown()
        {
            IsShown = true;
            IsShownChanged.Raise();
            // Detaching after the first event keeps IsShownChanged from firing again.
            _viewShownEventSource.ViewShown -= OnViewShown;
        }

        public void Dispose()
        {
            // Covers disposal before any view was shown. If the handler was already removed, this
            // removal has no effect.
            _viewShownEventSource.ViewShown -= OnViewShown;
        }
    }
}
