/*
 * Holds the search box state for the strategy-provider tab. Every change to the search text is
 * raised as SearchTextChanged with the new text. The filter it exposes reads that same text
 * through a callback, so the filter always sees the current value. Visibility follows the shared
 * search-mode service. Toggling search clears the text, and hiding sets the service off. Both
 * refresh the visibility field themselves.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.Search;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    [Export(InstanceKind.PerAppInstance, "Copy", typeof(IStrategyProvidersTabSearchViewModel))]
    public class StrategyProvidersTabSearchViewModel : ViewModel, IStrategyProvidersTabSearchViewModel
    {
        private readonly ICalculatedField<bool> _isSearchVisible;
        private readonly IMobileThreadSafeField<string> _searchText;
        private readonly IStrategySearchModeService _strategySearchModeService;

        public StrategyProvidersTabSearchViewModel(
            [NotNull] IStrategySearchModeService strategySearchModeService,
            [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
            [NotNull] IFactory<System.Func<string>, IStrategiesFilter> strategiesFilterFactory)
        {
            _strategySearchModeService = strategySearchModeService;

            // OnSearchTextChanged is passed as the change callback, so each change to the text is
            // raised as SearchTextChanged with the new value.
            _searchText = MobileThreadSafeFields.CreateMutable<string>(this, OnSearchTextChanged);
            _isSearchVisible = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsSearchVisible),
                () => _strategySearchModeService.IsOn);

            // The lambda reads the field at match time instead of capturing a copy, so later edits
            // to the text affect filtering without rebuilding the filter.
            Filter = strategiesFilterFactory.Create(() => _searchText.Get());
            HideFilterCommand = mobileRelayCommandFactory.Create(HideFilter, true);
            _strategySearchModeService.SearchToggled += OnSearchToggled;
        }

        public IMobileCommand HideFilterCommand { get; }
        public bool IsSearchVisible => _isSearchVisible.Value;

        public string SearchText
        {
            get => _searchText.Get();
            set => _searchText.Set(value);
        }

        public IRepositoryItemsFilter<IStrategyProvider> Filter { get; }
        public event System.Action<string> SearchTextChanged;

        private void OnSearchTextChanged()
        {
            SearchTextChanged.Raise(SearchText);
        }

        private void OnSearchToggled()
        {
            // Clearing the text on every toggle means reopening search starts empty and the list
            // filter resets.
            SearchText = string.Empty;
            _isSearchVisible.Refresh();
        }

        private void HideFilter()
        {
            // The visibility field is refreshed by hand after turning the mode off, since the
            // service's change event is not subscribed here.
            _strategySearchModeService.IsOn = false;
            _isSearchVisible.Refresh();
        }

        public void Dispose()
        {
            _strategySearchModeService.SearchToggled -= OnSearchToggled;
            // Turns search mode off in the shared service, so the next instance does not start
            // with search shown.
            _strategySearchModeService.IsOn = false;
            _searchText.Dispose();
            HideFilterCommand.Dispose();
        }
    }
}
