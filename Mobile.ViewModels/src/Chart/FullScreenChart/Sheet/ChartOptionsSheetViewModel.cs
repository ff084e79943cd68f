/*
 * Hosts the chart options sheet as two tab pages. The first page is built from the chart JSON
 * context, and the second from the chart context and the same JSON context. Both pages stay
 * registered with the active tab registry while the sheet lives, and the first page starts
 * selected. Initialize passes the positions and orders flag to the first page only.
 */
using Core.Binding;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [ExportAttribute(InstanceKind.Single, typeof(IChartOptionsSheetViewModel))]
    public sealed class ChartOptionsSheetViewModel : ViewModel, IChartOptionsSheetViewModel
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IChartOptionsSheetPage1ViewModel _page1ViewModel;
        private readonly IChartOptionsSheetPage2ViewModel _page2ViewModel;
        private readonly IMobileThreadSafeField<ITabViewModel> _selectedPage;

        public ChartOptionsSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
                                          IChartJsonContext chartJsonContext,
                                          IFactory<IChartJsonContext, IChartOptionsSheetPage1ViewModel> chartOptionsSheetPage1ViewModelFactory,
                                          IFactory<IThreadSafeChartContext, IChartJsonContext, IChartOptionsSheetPage2ViewModel> chartOptionsSheetPage2ViewModelFactory,
                                          IActiveTabViewModelRegistry activeTabViewModelRegistry)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _page1ViewModel = chartOptionsSheetPage1ViewModelFactory.Create(chartJsonContext);
            _page2ViewModel = chartOptionsSheetPage2ViewModelFactory.Create(threadSafeChartContext, chartJsonContext);
            // The array order sets the tab order, with page1 first and page2 second.
            Pages = new ITabViewModel[]
            {
                _page1ViewModel,
                _page2ViewModel
            }.AsUIThreadCollection();

            _activeTabViewModelRegistry.Register(_page1ViewModel);
            _activeTabViewModelRegistry.Register(_page2ViewModel);
            // The cast fixes the field's type argument as ITabViewModel to match _selectedPage, so
            // SelectedPage can later hold either page.
            _selectedPage = MobileThreadSafeFields.CreateMutable(this, (ITabViewModel)_page1ViewModel);
        }

        public IUIThreadCollection<ITabViewModel> Pages { get; }

        public ITabViewModel? SelectedPage
        {
            get => _selectedPage.Get();
            set => _selectedPage.Set(value);
        }

        /// <summary>
        /// Only page one has the positions and orders options, so page two is not told.
        /// </summary>
        public void Initialize(bool showPositionsAndOrdersOptions) => _page1ViewModel.Initialize(showPositionsAndOrdersOptions);

        #region IDisposable

        /// <summary>
        /// Both pages leave the registry before they are disposed, so neither page is disposed
        /// while still registered. The selected page field is disposed last.
        /// </summary>
        public void Dispose()
        {
            _activeTabViewModelRegistry.Unregister(_page1ViewModel);
            _activeTabViewModelRegistry.Unregister(_page2ViewModel);
            _page1ViewModel.Dispose();
            _page2ViewModel.Dispose();
            _selectedPage.Dispose();
        }
        #endregion
    }
}
