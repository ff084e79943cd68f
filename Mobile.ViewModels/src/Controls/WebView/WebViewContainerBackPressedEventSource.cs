/*
 * Relays back presses: whatever calls Raise triggers BackPressed for its current subscribers
 * through the Raise extension from Core.Tools.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Controls.WebView
{
    [Export(Instance, typeof(IWebViewContainerBackPressedEventSource))]
    public sealed class WebViewContainerBackPressedEventSource : IWebViewContainerBackPressedEventSource
    {
        public event Action? BackPressed;

        public void Raise()
        {
            BackPressed.Raise();
        }
    }
}
