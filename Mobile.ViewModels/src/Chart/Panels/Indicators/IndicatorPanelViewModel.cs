/*
 * Panel for one indicator group, built on PanelViewModel with an indicator-specific title factory,
 * line collection and scale-precision source. The constructor adds every indicator already in the
 * group, then follows the group's added and removed events and its height changes; Dispose removes
 * those handlers before the base disposes. Height edits made on this panel are written to the
 * matching main-thread group through the dispatcher, while the group's own height arrives through
 * HeightPercentageFromStorage. Scale-to-fit is delegated to a calculation service that receives
 * the whole panel.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
	/// <summary>
	/// The panel of one indicator group: it shows the group's indicators, follows the group as
	/// indicators are added or removed, fits its scale to their values and keeps its height in the
	/// group.
	/// </summary>
	public sealed class IndicatorPanelViewModel : PanelViewModel, IIndicatorPanelViewModel
	{
		private readonly IUIThreadIndicatorGroup _indicatorGroup;
		private readonly IIndicatorPanelYTransformationCalculationService _yTransformationCalculationService;
		private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		/// <summary>
		/// One base factory slot gets null. The title factory is adapted through
		/// TitleCollectionFactory, and the scale-precision factory is wrapped in a lambda of the
		/// shape the base expects.
		/// </summary>
		public IndicatorPanelViewModel(IChartContext chartContext,
			IUIThreadIndicatorGroup indicatorGroup,
			IDimensions dimensions,
			IPanelContextFactory panelContextFactory,
			IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
			IIndicatorPanelYTransformationCalculationService yTransformationCalculationService,
			IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
			IFactory<ISizeProvider> sizeProviderFactory,
			ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
			ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
			IIndicatorPanelTitleCollectionViewModelFactory indicatorPanelTitleCollectionViewModelFactory,
			IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
			IFactory<IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
			IFactory<IUIThreadIndicatorInstanceRepository, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
			IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IIndicatorPanelScalePrecisionValueSource> indicatorPanelScalePrecisionValueSourceFactory,
			IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
			IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory,
			IMainThreadIndicatorService mainThreadIndicatorService,
			IMainThreadDispatcher mainThreadDispatcher)
			: base(chartContext, dimensions, panelContextFactory, plotTypeViewModelFactory, sizeProviderFactory, chartOptionsViewModelFactory,
				crosshairPanelViewModelFactory, crosshairToolPanelViewModelFactory, new TitleCollectionFactory(indicatorPanelTitleCollectionViewModelFactory),
				chartContextViewModelFactory, uiThreadIndicatorInstanceRepositoryFactory, indicatorLineCollectionViewModelFactory,
				(repository, context) => indicatorPanelScalePrecisionValueSourceFactory.Create(repository, context),
				null, priceDistanceFormatterFactory, isPeriodSeparatorsVisibleViewModelFactory)
		{
			_indicatorGroup = indicatorGroup;
			_yTransformationCalculationService = yTransformationCalculationService;
			_mainThreadIndicatorService = mainThreadIndicatorService;
			_mainThreadDispatcher = mainThreadDispatcher;

			// Existing indicators are added before subscribing, so an indicator added later
			// arrives only through the event.
			foreach (var indicatorSettings in _indicatorGroup.Indicators)
			{
				AddIndicator(indicatorSettings);
			}
			_indicatorGroup.Indicators.ItemsAdded += OnIndicatorsAdded;
			_indicatorGroup.Indicators.ItemsRemoved += OnIndicatorsRemoved;
			_indicatorGroup.HeightPercentageChanged += UpdateHeightPercentage;
			// Applied once now, because the handler only fires on later height changes.
			UpdateHeightPercentage();
		}

		public string Id => _indicatorGroup.Id;

		/// <summary>
		/// The first indicator of the group; the panel is named after it.
		/// </summary>
		public IUIThreadIndicatorInstance MainIndicatorInstance => IndicatorInstances.FirstOrDefault();

		/// <summary>
		/// Passes the panel itself, so the service works from the panel's current state.
		/// </summary>
		public override IYTransformation GetYTransformationForScaleToFit()
		{
			return _yTransformationCalculationService.Calculate(this);
		}

		protected override void InternalSetHeightPercentage(decimal heightPercentage)
		{
			// The id is read here so that the main-thread action does not touch the UI-thread
			// group.
			var groupId = _indicatorGroup.Id;
			// High priority queues the write ahead of normal-priority work. The token is None, so
			// the write is never cancelled, and a group removed in the meantime is skipped by the
			// null check.
			_mainThreadDispatcher.ExecuteAsync(() =>
			{
				var group = _mainThreadIndicatorService.IndicatorGroups.FirstOrDefault(g => g.Id == groupId);
				if (group != null)
				{
					group.HeightPercentage = heightPercentage;
				}
			}, DispatcherPriority.High, PublicCancellationToken.None);
		}

		/// <summary>
		/// Forwards each added settings item to AddIndicator, one at a time and in the order
		/// received.
		/// </summary>
		private void OnIndicatorsAdded(IReadOnlyCollection<UIThreadIndicatorSettings> addedItems)
		{
			foreach (var indicatorSettings in addedItems)
			{
				AddIndicator(indicatorSettings);
			}
		}

		/// <summary>
		/// Forwards each removed settings item to RemoveIndicator, one at a time.
		/// </summary>
		private void OnIndicatorsRemoved(IReadOnlyCollection<UIThreadIndicatorSettings> removedItems)
		{
			foreach (var indicatorSettings in removedItems)
			{
				RemoveIndicator(indicatorSettings);
			}
		}

		/// <summary>
		/// Copies the group's height into HeightPercentageFromStorage; it runs at construction and
		/// on every group height change.
		/// </summary>
		private void UpdateHeightPercentage() => HeightPercentageFromStorage = _indicatorGroup.HeightPercentage;

		/// <summary>
		/// Handlers are removed before base.Dispose, so no group event reaches a panel whose base
		/// has been disposed.
		/// </summary>
		public override void Dispose()
		{
			_indicatorGroup.Indicators.ItemsAdded -= OnIndicatorsAdded;
			_indicatorGroup.Indicators.ItemsRemoved -= OnIndicatorsRemoved;
			_indicatorGroup.HeightPercentageChanged -= UpdateHeightPercentage;
			base.Dispose();
		}

		/// <summary>
		/// Adapts the indicator-specific title factory to the short factory interface that the base
		/// constructor takes, passing both arguments through unchanged.
		/// </summary>
		private sealed class TitleCollectionFactory : IPanelTitleCollectionViewModelShortFactory
		{
			private readonly IIndicatorPanelTitleCollectionViewModelFactory _factory;

			public TitleCollectionFactory(IIndicatorPanelTitleCollectionViewModelFactory factory) => _factory = factory;

			public IPanelTitleCollectionViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository) =>
				_factory.Create(panelContext, uiThreadIndicatorInstanceRepository);
		}
	}
}
