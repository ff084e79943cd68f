/*
 * Presents the charts tab: a header view model, toolbar items and one card per chart in the chart
 * repository. Cards come from a view model collection over the repository's charts, wrapped in a
 * UI-thread collection that is exposed for binding. ShowHeaderAndFooter follows the header's
 * WorkspacesAreReady by relaying the header's PropertyChanged. Dispose unsubscribes first, then
 * disposes the wrapper before the collection it was built on, then the header and the toolbar
 * provider.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// One card per chart of the loaded workspace; the chart repository holds the charts of the
    /// workspace the header selected.
    /// </summary>
    public class ChartsTabViewModel : ViewModel, IChartsTabViewModel
    {
        private readonly IViewModelCollection<IWorkspaceChartCardViewModel> _cardViewModels;
        private readonly IChartsTabViewModelToolbarItemsProvider _toolbarItemsProvider;

        public ChartsTabViewModel(IChartRepository chartRepository,
            IChartsTabHeaderViewModel headerViewModel,
            IChartsTabViewModelToolbarItemsProvider toolbarItemsProvider,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IUIThreadCollectionFactory uiThreadCollectionFactory,
            IFactory<IChartJsonContext, IWorkspaceChartCardViewModel> cardViewModelFactory)
        {
            HeaderViewModel = headerViewModel;
            _toolbarItemsProvider = toolbarItemsProvider;
            // Each chart context in the repository gets a card view model from the factory, and
            // the collection follows the repository's Charts.
            _cardViewModels = viewModelCollectionFactory.Create(chartRepository.Charts, cardViewModelFactory.Create);
            // Wraps _cardViewModels. Dispose tears down this wrapper first and the inner
            // collection after it.
            ChartCards = uiThreadCollectionFactory.Create<IWorkspaceChartCardViewModel>(_cardViewModels);
            // Without this relay, ShowHeaderAndFooter would never notify, since it only reads the
            // header's value.
            HeaderViewModel.PropertyChanged += OnHeaderPropertyChanged;
        }

        /// <summary>
        /// The workspace header is shown once the workspaces are known.
        /// </summary>
        public bool ShowHeaderAndFooter => HeaderViewModel.WorkspacesAreReady;

        public string AnalyticScreenId => "Charts";

        public string Title => MobileStrings.Chart;

        /// <summary>
        /// Always null, so this tab never shows an info message.
        /// </summary>
        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _toolbarItemsProvider.TabToolbarItemViewModelCollection;

        public IChartsTabHeaderViewModel HeaderViewModel { get; }

        public IUIThreadCollection<IWorkspaceChartCardViewModel> ChartCards { get; }

        private void OnHeaderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the WorkspacesAreReady change is relayed. All other header property changes are
            // ignored.
            if (e.PropertyName == nameof(IChartsTabHeaderViewModel.WorkspacesAreReady))
                RaisePropertyChanged(nameof(ShowHeaderAndFooter));
        }

        public void Dispose()
        {
            // Unsubscribed before the header is disposed below, so a late header notification
            // cannot reach this disposed view model.
            HeaderViewModel.PropertyChanged -= OnHeaderPropertyChanged;
            ChartCards.Dispose();
            _cardViewModels.Dispose();
            // The header and the toolbar provider are injected, yet they are disposed here, so
            // their lifetime ends with this tab's.
            HeaderViewModel.Dispose();
            _toolbarItemsProvider.Dispose();
        }
    }
}
