/*
 * Backs a link control whose Title is bound for display. Executing Command passes the stored URL
 * to IBrowserService.OpenExternalBrowser. The view model creates the command itself and disposes
 * it in Dispose.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    public class HyperlinkViewModel : ViewModel, IHyperlinkViewModel, INotifyPropertyChanged, IDisposable
    {
        private readonly IBrowserService _browserService;
        private readonly string _url;

        public HyperlinkViewModel(string title, string url, IBrowserService browserService)
        {
            Title = title;
            _url = url;
            _browserService = browserService;
            Command = new MobileRelayCommand(ShowUrlInBrowser);
        }

        public string Title { get; }
        public IMobileCommand Command { get; }

        /// <summary>
        /// The action is async void, so the command returns at the first await and the browser call
        /// finishes afterwards.
        /// </summary>
        private async void ShowUrlInBrowser()
        {
            await _browserService.OpenExternalBrowser(_url);
        }

        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
