/*
 * Event source whose Raise method fires BackPressed for web view containers.
 */
using System;

namespace Mobile.ViewModels.Controls.WebView
{
    public interface IWebViewContainerBackPressedEventSource
    {
        event Action? BackPressed;

        void Raise();
    }
}
