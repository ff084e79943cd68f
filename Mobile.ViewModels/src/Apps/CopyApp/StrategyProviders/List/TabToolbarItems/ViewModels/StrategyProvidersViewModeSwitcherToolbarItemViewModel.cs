/*
 * A toolbar item that flips the strategy providers list between cards and list layouts. Kind and
 * Title are calculated fields that both read UseCard from the shared view-mode service, and each
 * names the layout the user would switch to. UseCardChanged refreshes both fields, so a switch
 * made through any holder of the service also updates this item. A culture change refreshes only
 * the title, because Kind does not depend on language. Dispose removes the event handler and the
 * culture listener.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels
{
    [Export(InstanceKind.Instance, ContainerInstance.Copy, typeof(IStrategyProvidersViewModeSwitcherToolbarItemViewModel))]
    public sealed class StrategyProvidersViewModeSwitcherToolbarItemViewModel : ViewModel,
        IStrategyProvidersViewModeSwitcherToolbarItemViewModel, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IStrategyProvidersViewModeService _strategyProvidersViewModeService;
        private readonly ICalculatedField<TabToolbarItemKind> _tabToolbarItemKindField;
        private readonly ICalculatedField<string> _titleField;

        public StrategyProvidersViewModeSwitcherToolbarItemViewModel(
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IStrategyProvidersViewModeService strategyProvidersViewModeService,
            ICurrentCultureService currentCultureService,
            IStrategyProviderModeTitlesProvider strategyProviderModeTitlesProvider)
        {
            _strategyProvidersViewModeService = strategyProvidersViewModeService;
            _currentCultureService = currentCultureService;
            Command = mobileRelayCommandFactory.Create(SwitchViewMode);
            // Example: with UseCard true the title is ListLayoutTitle, and after Switch sets
            // UseCard false it becomes CardsLayoutTitle.
            _titleField = CalculatedFields.CreateCalculatedField(
                this, nameof(Title),
                () => _strategyProvidersViewModeService.UseCard
                    ? strategyProviderModeTitlesProvider.ListLayoutTitle
                    : strategyProviderModeTitlesProvider.CardsLayoutTitle);
            // This follows the same inversion as the title: UseCard true yields
            // StrategyProvidersList, and false yields StrategyProvidersCards.
            _tabToolbarItemKindField = CalculatedFields.CreateCalculatedField(this, nameof(Kind),
                () => _strategyProvidersViewModeService.UseCard
                    ? TabToolbarItemKind.StrategyProvidersList
                    : TabToolbarItemKind.StrategyProvidersCards);
            _strategyProvidersViewModeService.UseCardChanged += OnStrategyProvidersViewModeServiceUseCardChanged;
            // The instance registers itself as a listener through the explicitly implemented
            // ICurrentCultureChangedListener, and Dispose removes it again.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        /// <summary>
        /// Only the title is recalculated, since the localized layout strings are the only
        /// culture-dependent values here.
        /// </summary>
        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            _titleField.Refresh();
        }

        public TabToolbarItemKind Kind => _tabToolbarItemKindField.Value;
        public bool IsVisible => true;
        public IMobileCommand Command { get; }
        public string? Title => _titleField.Value;

        private void OnStrategyProvidersViewModeServiceUseCardChanged()
        {
            _tabToolbarItemKindField.Refresh();
            _titleField.Refresh();
        }

        private void SwitchViewMode()
        {
            // Switch writes the memento and raises UseCardChanged, whose handler above refreshes
            // both Kind and Title.
            _strategyProvidersViewModeService.Switch();
            // The title is also recomputed here after the switch.
            _titleField.Refresh();
        }

        public void Dispose()
        {
            _strategyProvidersViewModeService.UseCardChanged -= OnStrategyProvidersViewModeServiceUseCardChanged;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            Command.Dispose();
        }
    }
}
