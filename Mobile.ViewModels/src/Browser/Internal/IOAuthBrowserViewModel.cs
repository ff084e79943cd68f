/*
 * Extends the browser page with a command that shows an error screen and a view interaction that
 * asks the view to refresh its URL.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Controls.WebView;

namespace Mobile.ViewModels.Browser.Internal
{
    public interface IOAuthBrowserViewModel : IBrowserViewModel
    {
        public IMobileCommand ShowErrorScreenCommand { get; }

        public Core.Binding.Interaction.IViewInteraction RefreshUrlInteraction { get; }
    }
}
