/*
 * Holds the two title collection variants. The empty variant has a fixed, empty Titles list and
 * nothing to release. The live variant rebuilds its whole Titles list once in the constructor and
 * again whenever indicator instances are added or removed, the indicator-titles option changes, or
 * the chart mode is invalidated. Each rebuild disposes every existing title before creating new
 * ones, so the collection owns the titles it holds.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public class PanelTitleEmptyCollectionViewModel : IPanelTitleCollectionViewModel
    {
        public ObservableCollection<IPanelTitleViewModel> Titles { get; } = new ObservableCollection<IPanelTitleViewModel>();

        public void Dispose()
		{
		}
	}

    public class PanelTitleLiveCollectionViewModel : IPanelTitleCollectionViewModel
	{
		private readonly bool _addSpotPricesTitle;
		private readonly IIndicatorTitleViewModelFactory _indicatorTitleViewModelFactory;
        private readonly IPanelContext _panelContext;
		private readonly IFactory<IPanelContext, ISpotPricesTitleViewModel> _spotPricesTitleViewModelFactory;
        private readonly IUIThreadIndicatorInstanceRepository _uiThreadIndicatorInstanceRepository;

        public PanelTitleLiveCollectionViewModel(
            bool addSpotPricesTitle,
            IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository,
            IIndicatorTitleViewModelFactory indicatorTitleViewModelFactory,
			IFactory<IPanelContext, ISpotPricesTitleViewModel> spotPricesTitleViewModelFactory)
        {
            _addSpotPricesTitle = addSpotPricesTitle;
            _panelContext = panelContext;
            _uiThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepository;
            _indicatorTitleViewModelFactory = indicatorTitleViewModelFactory;
            _spotPricesTitleViewModelFactory = spotPricesTitleViewModelFactory;
            Titles = new ObservableCollection<IPanelTitleViewModel>();
            _uiThreadIndicatorInstanceRepository.Instances.ItemsAdded += RecreateItems;
            _uiThreadIndicatorInstanceRepository.Instances.ItemsRemoved += RecreateItems;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartIndicatorTitlesOptionContext.ChangedInUiThread += RecreateItems;
            _panelContext.ChartContext.Mode.Invalidated += RecreateItems;
            RecreateItems();
        }

        public ObservableCollection<IPanelTitleViewModel> Titles { get; }

        /// <summary>
        /// Lets the add and remove events, which pass the affected instances, share the
        /// parameterless rebuild; the argument is ignored because all titles are rebuilt.
        /// </summary>
        private void RecreateItems(IReadOnlyCollection<IUIThreadIndicatorInstance> uiThreadIndicatorInstances) => RecreateItems();

        private void RecreateItems()
        {
            DisposeAndClearItems();
            // Spot prices come first, and only in crosshair mode on a collection created with the
            // flag set.
            if (_addSpotPricesTitle && _panelContext.ChartContext.Mode.Value == ChartMode.Crosshair)
				Titles.Add(_spotPricesTitleViewModelFactory.Create(_panelContext));

            // Indicator titles appear when the titles option is on or in crosshair mode. With the
            // option off outside crosshair the list stays empty; with the option off in crosshair
            // on the main panel it holds spot prices and then one title per instance.
            if (_panelContext.ChartContext.ThreadSafeChartContext.ChartIndicatorTitlesOptionContext.UiThreadValue || _panelContext.ChartContext.Mode.Value == ChartMode.Crosshair)
                Titles.AddRange(_uiThreadIndicatorInstanceRepository.Instances.Select(t => _indicatorTitleViewModelFactory.Create(_panelContext, t)));
        }

        private void DisposeAndClearItems()
        {
            // Titles are disposed before the list is cleared, because clearing first would lose
            // the references that still need disposing.
            Titles.DisposeAll();
            Titles.Clear();
        }

        public void Dispose()
        {
            DisposeAndClearItems();
            _uiThreadIndicatorInstanceRepository.Instances.ItemsAdded -= RecreateItems;
            _uiThreadIndicatorInstanceRepository.Instances.ItemsRemoved -= RecreateItems;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartIndicatorTitlesOptionContext.ChangedInUiThread -= RecreateItems;
            _panelContext.ChartContext.Mode.Invalidated -= RecreateItems;
        }
	}
}
