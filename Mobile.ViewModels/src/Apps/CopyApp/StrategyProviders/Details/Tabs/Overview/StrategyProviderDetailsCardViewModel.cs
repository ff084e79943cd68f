/*
 * Provider details card that keeps one main details view model built for the context's current
 * provider. That view model is replaced whenever the context reports a changed provider.
 */
using Core.Container;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public class StrategyProviderDetailsCardViewModel : ViewModel, IStrategyProviderDetailsCardViewModel
    {
        private readonly IStrategyProviderContext _strategyProviderContext;
        private readonly IFactory<IStrategyProvider, IStrategyProviderMainDetailsViewModel> _mainDetailsViewModelFactory;
        private IStrategyProviderMainDetailsViewModel _mainDetailsViewModel;

        public StrategyProviderDetailsCardViewModel(IStrategyProviderContext strategyProviderContext,
                                                    IFactory<IStrategyProvider, IStrategyProviderMainDetailsViewModel> mainDetailsViewModelFactory)
        {
            _strategyProviderContext = strategyProviderContext;
            _mainDetailsViewModelFactory = mainDetailsViewModelFactory;
            _mainDetailsViewModel = mainDetailsViewModelFactory.Create(strategyProviderContext.StrategyProvider);
            _strategyProviderContext.StrategyProviderChanged += OnStrategyProviderChanged;
        }

        /// <summary>
        /// Always the fixed code USD, whatever the provider.
        /// </summary>
        public string UsdCurrencyCode => "USD";

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel => _mainDetailsViewModel;

        /// <summary>
        /// The old view model is disposed before the new one is built, and then the view is told to
        /// read MainDetailsViewModel again.
        /// </summary>
        private void OnStrategyProviderChanged()
        {
            _mainDetailsViewModel.Dispose();
            _mainDetailsViewModel = _mainDetailsViewModelFactory.Create(_strategyProviderContext.StrategyProvider);
            RaisePropertyChanged(nameof(MainDetailsViewModel));
        }

        /// <summary>
        /// Unsubscribes first so no change event can build a new view model after the current one
        /// is disposed.
        /// </summary>
        public void Dispose()
        {
            _strategyProviderContext.StrategyProviderChanged -= OnStrategyProviderChanged;
            _mainDetailsViewModel.Dispose();
        }
    }
}
