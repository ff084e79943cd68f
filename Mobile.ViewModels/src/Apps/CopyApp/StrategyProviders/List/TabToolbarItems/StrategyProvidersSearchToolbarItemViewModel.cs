/*
 * A search toolbar item whose command only switches the shared search mode on. The command never
 * turns search off.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersSearchToolbarItemViewModel))]
    public class StrategyProvidersSearchToolbarItemViewModel : ViewModel, IStrategyProvidersSearchToolbarItemViewModel
    {
        private readonly IStrategySearchModeService _strategySearchModeService;

        public StrategyProvidersSearchToolbarItemViewModel(IStrategySearchModeService strategySearchModeService)
        {
            _strategySearchModeService = strategySearchModeService;
            Command = new MobileRelayCommand(TurnOnSearch);
        }

        public TabToolbarItemKind Kind => TabToolbarItemKind.Search;
        public bool IsVisible => true;
        public IMobileCommand Command { get; }
        public string Title => MobileStrings.Search;

        private void TurnOnSearch()
        {
            // IsOn is set even when it is already true, which still raises SearchToggled in
            // StrategySearchModeService.
            _strategySearchModeService.IsOn = true;
        }

        /// <summary>
        /// Only the command is disposed; the search mode service is a Copy-container singleton, and
        /// this item has no subscription on it to remove.
        /// </summary>
        public void Dispose()
        {
            Command?.Dispose();
        }
    }
}
