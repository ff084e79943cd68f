/*
 * Exposes whether more strategy providers can be loaded so the list footer can show or hide its
 * load-more control. The value is a calculated field that reads the repository's CanLoadMore. It
 * is refreshed whenever the repository raises CanLoadMoreChanged. Dispose removes that
 * subscription, so the repository no longer calls back into a disposed footer.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    [Export(InstanceKind.PerAppInstance, "Copy", typeof(IStrategyProvidersTabFooterViewModel))]
    public class StrategyProvidersTabFooterViewModel : ViewModel, IStrategyProvidersTabFooterViewModel
    {
        private readonly ICalculatedField<bool> _canLoadMoreField;
        private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;

        public StrategyProvidersTabFooterViewModel([NotNull] IFilteredStrategyProviderRepository filteredStrategyProviderRepository)
        {
            _filteredStrategyProviderRepository = filteredStrategyProviderRepository;
            // Reads the repository's value lazily; the handler below refreshes it on each
            // CanLoadMoreChanged.
            _canLoadMoreField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(CanLoadMore),
                () => _filteredStrategyProviderRepository.CanLoadMore);

            _filteredStrategyProviderRepository.CanLoadMoreChanged += OnFilteredStrategyProviderRepositoryCanLoadMoreChanged;
        }

        public bool CanLoadMore => _canLoadMoreField.Value;

        private void OnFilteredStrategyProviderRepositoryCanLoadMoreChanged()
        {
            _canLoadMoreField.Refresh();
        }

        public void Dispose()
        {
            _filteredStrategyProviderRepository.CanLoadMoreChanged -= OnFilteredStrategyProviderRepositoryCanLoadMoreChanged;
        }
    }
}
