/*
 * The base for one period selector tab. It turns every chart frame period whose tab kind equals
 * ChartFramePeriodType into an item view model and marks the one equal to the context's current
 * period. It rebuilds the whole list whenever the period context reports an update on the main
 * thread. Subclasses supply only the kind, the title and the analytics id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Commands;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public abstract class PeriodSelectorTabViewModelBase : ViewModel, ITabViewModel
    {
        /// <summary>
        /// Period tabs have no toolbar items, so this is always an empty array.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;

        protected PeriodSelectorTabViewModelBase(ICloseScreenService closeScreenService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory)
        {
            _closeScreenService = closeScreenService;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;

            // This is removed in Dispose. Until then every period update rebuilds this tab's
            // items.
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodChanged;

            // The constructor calls the abstract ChartFramePeriodType before any subclass
            // constructor body runs. Overrides must therefore not depend on subclass fields.
            RecreateItems();
        }

        public IPeriodSelectorItemViewModel[] Items { get; private set; }

        /// <summary>
        /// This is a position within the filtered list. If no item matches the current period, it
        /// keeps its earlier value, which is 0 on the first build.
        /// </summary>
        public int IndexToScroll { get; private set; }
        public abstract PeriodSelectorTabKind ChartFramePeriodType { get; }
        public abstract string AnalyticScreenId { get; }

        public abstract string Title { get; }

        public string TabInfoMessage => null;

        private void RecreateItems()
        {
            // The old items are disposed before new ones are built, so nothing from the previous
            // list stays alive.
            Items?.DisposeAll();

            var selectedChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            // Every item of one build shares this one context, which starts as false. The next
            // rebuild gets a fresh one.
            var isAppliedContext = new Context<bool>(false);

            Items = ChartFramePeriodsForPeriodSelector.Items
                                                      .Where(i => i.ToTabKind() == ChartFramePeriodType)
                                                      .Select((item, index) =>
                                                              {
                                                                  var isSelected = selectedChartFramePeriod == item;
                                                                  if (isSelected)
                                                                  {
                                                                      IndexToScroll = index;
                                                                  }

                                                                  return _periodSelectorItemViewModelFactory.Create(_closeScreenService, _chartFramePeriodContext, _chartJsonContext, item, isSelected, isAppliedContext);
                                                              }).ToArray();
            // Items has an automatic setter, so the change notification is raised by hand and
            // bound views pick up the new array.
            RaisePropertyChanged(nameof(Items));
        }

        private void OnChartFramePeriodChanged()
        {
            RecreateItems();
        }

        public void Dispose()
        {
            // The items are disposed, and then the tab stops listening to period updates.
            Items?.DisposeAll();
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodChanged;
        }
    }
}
