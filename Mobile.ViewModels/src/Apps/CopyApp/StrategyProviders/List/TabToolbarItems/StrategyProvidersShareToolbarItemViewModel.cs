/*
 * A share toolbar item for the current strategy provider: its async command hands the provider
 * from the context to the share-link service. The item holds no event subscriptions, so Dispose
 * only releases the command.
 */
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersShareToolbarItemViewModel))]
    public class StrategyProvidersShareToolbarItemViewModel : ViewModel, IStrategyProvidersShareToolbarItemViewModel
    {
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IStrategyProviderShareLinkService _strategyProviderShareLinkService;

        public StrategyProvidersShareToolbarItemViewModel(
            IStrategyProviderContext strategyProviderContext,
            IStrategyProviderShareLinkService strategyProviderShareLinkService)
        {
            _strategyProviderContext = strategyProviderContext;
            _strategyProviderShareLinkService = strategyProviderShareLinkService;
            // The command is built with only the execute delegate; no CanExecute predicate is
            // supplied here.
            Command = new AsyncMobileRelayCommand(ShareLink);
        }

        /// <summary>
        /// Kind is fixed at construction, unlike the favorites and view-mode items, whose Kind is
        /// recalculated.
        /// </summary>
        public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Share;
        public bool IsVisible => true;
        public IMobileCommand Command { get; }
        public string Title => null;

        private System.Threading.Tasks.Task ShareLink()
        {
            // The provider is read from the context each time the command runs, not captured in
            // the constructor.
            return _strategyProviderShareLinkService.Share(_strategyProviderContext.StrategyProvider);
        }

        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
