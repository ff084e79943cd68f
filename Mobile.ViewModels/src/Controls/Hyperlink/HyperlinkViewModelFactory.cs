/*
 * Exported as the IHyperlinkViewModelFactory singleton. Each Create call returns a new
 * HyperlinkViewModel that shares the one IBrowserService given to this factory, and the title and
 * url pass through unchanged.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    [Export(InstanceKind.Singleton, typeof(IHyperlinkViewModelFactory))]
    public class HyperlinkViewModelFactory : IHyperlinkViewModelFactory
    {
        private readonly IBrowserService _browserService;

        public HyperlinkViewModelFactory(IBrowserService browserService)
        {
            this._browserService = browserService;
        }

        public IHyperlinkViewModel Create(string title, string url)
        {
            return new HyperlinkViewModel(title, url, _browserService);
        }
    }
}
