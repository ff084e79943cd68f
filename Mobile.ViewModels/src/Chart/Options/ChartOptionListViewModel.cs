/*
 * Assembles the chart settings page from per-option factories. Most options are built against the
 * same chart JSON context, two device-wide options come from one factory keyed by ChartOption, and
 * the magnet type has its own factory. The constructor fixes the order of OptionsList, which is
 * also the order in which Dispose visits the options. The targets option's disabled state follows
 * the broker configuration through an event subscription that Dispose removes, and positions and
 * orders stay enabled until Initialize is called with false.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Parameters;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Options
{
	/// <summary>
	/// The chart settings page: the chart's own options (kept in its JSON), the device-wide ones
	/// (manual drawing placement, vibration) and the magnet type. Targets can only be switched on
	/// where the broker shows Trading Central or the build has BBSP; positions and orders only
	/// where the page was opened for them.
	/// </summary>
	[Export(InstanceKind.Transient, "Chart", typeof(IChartOptionListViewModel))]
	public sealed class ChartOptionListViewModel : ViewModel, IChartOptionListViewModel
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		/// <summary>
		/// Starts as true, so positions and orders count as enabled before Initialize is called.
		/// </summary>
		private bool _arePositionsAndOrdersOptionsEnabled = true;

		public ChartOptionListViewModel(IChartJsonContext chartJsonContext,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IBuildConfiguration buildConfiguration,
			IFactory<IChartJsonContext, IChartTickVolumeOptionViewModel> tickVolumeOptionFactory,
			IFactory<IChartJsonContext, IChartPeriodSeparatorsOptionViewModel> periodSeparatorsOptionFactory,
			IFactory<IChartJsonContext, IChartGridOptionViewModel> gridOptionFactory,
			IFactory<IChartJsonContext, IChartBidOptionViewModel> bidOptionFactory,
			IFactory<IChartJsonContext, IChartAskOptionViewModel> askOptionFactory,
			IFactory<IChartJsonContext, IChartTargetsOptionViewModel> targetsOptionFactory,
			IFactory<IChartJsonContext, IChartPositionsOptionViewModel> positionsOptionFactory,
			IFactory<IChartJsonContext, IChartOrdersOptionViewModel> ordersOptionFactory,
			IFactory<IChartJsonContext, IChartIndicatorTitlesOptionViewModel> indicatorTitlesOptionFactory,
			IFactory<IChartJsonContext, IChartPriceAlertsOptionViewModel> priceAlertsOptionFactory,
			IFactory<ChartOption, IChartLocalBooleanOptionViewModel> localOptionFactory,
			IFactory<IMagnetTypeOptionViewModel> magnetTypeOptionFactory)
		{
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_buildConfiguration = buildConfiguration;
			TickVolumeOption = tickVolumeOptionFactory.Create(chartJsonContext);
			PeriodSeparatorsOption = periodSeparatorsOptionFactory.Create(chartJsonContext);
			GridOption = gridOptionFactory.Create(chartJsonContext);
			BidOption = bidOptionFactory.Create(chartJsonContext);
			AskOption = askOptionFactory.Create(chartJsonContext);
			TargetsOption = targetsOptionFactory.Create(chartJsonContext);
			PositionsOption = positionsOptionFactory.Create(chartJsonContext);
			OrdersOption = ordersOptionFactory.Create(chartJsonContext);
			IndicatorTitlesOption = indicatorTitlesOptionFactory.Create(chartJsonContext);
			PriceAlertsOption = priceAlertsOptionFactory.Create(chartJsonContext);
			ManualDrawingPlacementOption = localOptionFactory.Create(ChartOption.ManualDrawingPlacement);
			VibrationOption = localOptionFactory.Create(ChartOption.Vibration);
			MagnetTypeOption = magnetTypeOptionFactory.Create();
			// The list order differs from construction order: the magnet type sits between manual
			// drawing placement and vibration. Reordering this array changes the order the list
			// exposes.
			OptionsList = new IChartOptionViewModel[]
			{
				TickVolumeOption, PeriodSeparatorsOption, GridOption, BidOption, AskOption, TargetsOption, PositionsOption, OrdersOption,
				IndicatorTitlesOption, PriceAlertsOption, ManualDrawingPlacementOption, MagnetTypeOption, VibrationOption
			};
			// Runs once before subscribing, so the targets option's disabled state is correct from
			// the start and not only after the first broker change.
			UpdateTargetsOption();
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += UpdateTargetsOption;
		}

		/// <summary>
		/// Read live on each access from the current broker configuration and the build
		/// configuration; either flag being true enables targets.
		/// </summary>
		public bool IsTargetsOptionEnabled => _brokerConfigurationRepository.CurrentBrokerConfiguration.ShowTradingCentral || _buildConfiguration.IsBbspEnabled;
		public bool ArePositionsAndOrdersOptionsEnabled => _arePositionsAndOrdersOptionsEnabled;
		public IChartBooleanOptionViewModel TickVolumeOption { get; }
		public IChartBooleanOptionViewModel PeriodSeparatorsOption { get; }
		public IChartBooleanOptionViewModel GridOption { get; }
		public IChartBooleanOptionViewModel BidOption { get; }
		public IChartBooleanOptionViewModel AskOption { get; }
		public IChartBooleanOptionViewModel TargetsOption { get; }
		public IChartBooleanOptionViewModel PositionsOption { get; }
		public IChartBooleanOptionViewModel OrdersOption { get; }
		public IChartBooleanOptionViewModel IndicatorTitlesOption { get; }
		public IChartBooleanOptionViewModel PriceAlertsOption { get; }
		public IChartBooleanOptionViewModel ManualDrawingPlacementOption { get; }
		public IMagnetTypeOptionViewModel MagnetTypeOption { get; }
		public IChartBooleanOptionViewModel VibrationOption { get; }
		public IEnumerable<IChartOptionViewModel> OptionsList { get; }

		/// <summary>
		/// Called after construction. Passing false disables both options and raises the change so
		/// that bindings on ArePositionsAndOrdersOptionsEnabled update; the options' stored values
		/// are left as they are.
		/// </summary>
		public void Initialize(bool showPositionsAndOrdersOptions)
		{
			_arePositionsAndOrdersOptionsEnabled = showPositionsAndOrdersOptions;
			PositionsOption.IsDisabled = !showPositionsAndOrdersOptions;
			OrdersOption.IsDisabled = !showPositionsAndOrdersOptions;
			RaisePropertyChanged(nameof(ArePositionsAndOrdersOptionsEnabled));
		}

		private void UpdateTargetsOption()
		{
			// The disabled state is the inverse of the computed flag. The change is raised by hand
			// because IsTargetsOptionEnabled has no backing field to notify from.
			TargetsOption.IsDisabled = !IsTargetsOptionEnabled;
			RaisePropertyChanged(nameof(IsTargetsOptionEnabled));
		}

		/// <summary>
		/// Unsubscribing first stops broker changes from reaching options that are being disposed.
		/// The cast skips any option that does not implement IDisposable.
		/// </summary>
		public void Dispose()
		{
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= UpdateTargetsOption;
			foreach (var option in OptionsList)
			{
				(option as IDisposable)?.Dispose();
			}
		}
	}
}
