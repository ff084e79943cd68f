/*
 * Provides the search button for the Automate app toolbar. Its command asks the Automate URL
 * service for the search page URL and, on success, assigns it to the owning Automate view model's
 * CurrentUrl, which is what actually changes the page shown. The owning view model creates this
 * item through a factory, passing itself, and shows it only when the current URL's query carries a
 * "search" key. Dispose releases the command.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Automate
{
    [Export(InstanceKind.PerDependency, typeof(IAutomateAppSearchToolbarItemViewModel))]
    public class AutomateAppSearchToolbarItemViewModel : ViewModel, IAutomateAppSearchToolbarItemViewModel
    {
        private readonly IAutomateAppViewModel _automateAppViewModel;
        private readonly ICIdAutomateUrlService _cIdAutomateUrlService;

        public AutomateAppSearchToolbarItemViewModel(IAutomateAppViewModel automateAppViewModel, IMobileRelayCommandFactory mobileRelayCommandFactory,
            ICIdAutomateUrlService cIdAutomateUrlService)
        {
            _automateAppViewModel = automateAppViewModel;
            _cIdAutomateUrlService = cIdAutomateUrlService;

            Command = mobileRelayCommandFactory.Create(Execute);
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.Search;

        public string Title => MobileStrings.Search;

        /// <summary>
        /// Always true here; whether the button appears at all is decided by the owner's toolbar
        /// item list.
        /// </summary>
        public bool IsVisible => true;

        public Core.Binding.Core.IMobileCommand Command { get; }

        private void Execute()
        {
            // When the URL service is not ready the tap is ignored, with no retry.
            if (!_cIdAutomateUrlService.IsReady)
            {
                return;
            }

            var getUrlActionResult = _cIdAutomateUrlService.GetAutomateSearchUrl();
            // A failed lookup leaves the current page unchanged.
            if (getUrlActionResult.Succeed)
            {
                _automateAppViewModel.CurrentUrl = getUrlActionResult.Url.NotNull();
            }
        }

        public void Dispose() => Command.Dispose();
    }
}
