/*
 * Puts the given text on the system clipboard through the Xamarin.Essentials Clipboard API.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(typeof(ICopyTextToClipboardService))]
    public sealed class CopyTextToClipboardService : ICopyTextToClipboardService
    {
        public void CopyToClipboard(String text)
        {
            Clipboard.SetTextAsync(text);
        }
    }
}
