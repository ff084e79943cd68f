/*
 * Backs the first page of the chart options sheet, which has eight on/off chart options, each
 * built by its own factory from the same chart JSON context. The targets option is disabled unless
 * the current broker configuration has ShowTradingCentral set or the build has IsBbspEnabled set.
 * That rule runs again each time CurrentBrokerConfigurationChanged fires. The owner calls
 * Initialize to switch the positions and orders options, and Dispose detaches from the broker
 * repository before disposing every option.
 */
using System;
using System.Collections.Generic;
using Core.Binding;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Localization;
using Mobile.Domain.Application.Configuration;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [ExportAttribute(InstanceKind.Single, typeof(IChartOptionsSheetPage1ViewModel))]
    public sealed class ChartOptionsSheetPage1ViewModel : ViewModel, IChartOptionsSheetPage1ViewModel
    {
        /// <summary>
        /// Kept so the current broker configuration can be read on each recheck of the targets
        /// option, and so the handler can be removed in Dispose.
        /// </summary>
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBuildConfiguration _buildConfiguration;

        public ChartOptionsSheetPage1ViewModel(IChartJsonContext chartJsonContext,
                                               IBrokerConfigurationRepository brokerConfigurationRepository,
                                               IFactory<IChartJsonContext, IChartAskOptionViewModel> chartAskOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartBidOptionViewModel> chartBidOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartOrdersOptionViewModel> chartOrdersOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartPositionsOptionViewModel> chartPositionsOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartPriceAlertsOptionViewModel> chartPriceAlertsOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartTargetsOptionViewModel> chartTargetsOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartTickVolumeOptionViewModel> chartTickVolumeOptionViewModelFactory,
                                               IFactory<IChartJsonContext, IChartPeriodSeparatorsOptionViewModel> chartPeriodSeparatorsOptionViewModelFactory,
                                               IBuildConfiguration buildConfiguration)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _buildConfiguration = buildConfiguration;
            AskOption = chartAskOptionViewModelFactory.Create(chartJsonContext);
            BidOption = chartBidOptionViewModelFactory.Create(chartJsonContext);
            OrdersOption = chartOrdersOptionViewModelFactory.Create(chartJsonContext);
            PositionsOption = chartPositionsOptionViewModelFactory.Create(chartJsonContext);
            PriceAlertsOption = chartPriceAlertsOptionViewModelFactory.Create(chartJsonContext);
            TargetsOption = chartTargetsOptionViewModelFactory.Create(chartJsonContext);
            TickVolumeOption = chartTickVolumeOptionViewModelFactory.Create(chartJsonContext);
            PeriodSeparatorsOption = chartPeriodSeparatorsOptionViewModelFactory.Create(chartJsonContext);
            // Runs once here so the targets option is correct before any broker change arrives. It
            // must come after TargetsOption is created, because it writes to it.
            UpdateTargetOptionDisabled();

            // Subscribed after the first update. The event keeps a reference to this page until
            // Dispose removes the handler.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += UpdateTargetOptionDisabled;
        }

        public IChartBooleanOptionViewModel AskOption { get; }
        public IChartBooleanOptionViewModel BidOption { get; }
        public IChartBooleanOptionViewModel OrdersOption { get; }
        public IChartBooleanOptionViewModel PositionsOption { get; }
        public IChartBooleanOptionViewModel PriceAlertsOption { get; }
        public IChartBooleanOptionViewModel TargetsOption { get; }
        public IChartBooleanOptionViewModel TickVolumeOption { get; }
        public IChartBooleanOptionViewModel PeriodSeparatorsOption { get; }

        /// <summary>
        /// Both options follow the same flag: false disables positions and orders, and true enables
        /// them. Until the owner calls this, their state comes from the option view models
        /// themselves.
        /// </summary>
        public void Initialize(bool showPositionsAndOrdersOptions)
        {
            PositionsOption.IsDisabled = !showPositionsAndOrdersOptions;
            OrdersOption.IsDisabled = !showPositionsAndOrdersOptions;
        }

        /// <summary>
        /// The option is disabled only when both settings are off. For example, ShowTradingCentral
        /// false and IsBbspEnabled false gives IsDisabled true, and if either is true, IsDisabled
        /// is false. Only the broker event reruns this check; no trigger here follows the build
        /// setting.
        /// </summary>
        private void UpdateTargetOptionDisabled() => TargetsOption.IsDisabled = !_brokerConfigurationRepository.CurrentBrokerConfiguration.ShowTradingCentral && !_buildConfiguration.IsBbspEnabled;

        #region IViewModel implementation

        /// <summary>
        /// The page has no analytics screen id and an empty title of its own.
        /// </summary>
        public string? AnalyticScreenId => null;

        public string Title => string.Empty;

        #endregion

        #region ITabViewModel implementation

        public string? TabInfoMessage => null;

        /// <summary>
        /// The tab has no toolbar items. Array.Empty returns a shared empty array, so reading this
        /// property allocates nothing.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => Array.Empty<IToolbarItemViewModel>();

        #endregion

        #region IDisposable

        /// <summary>
        /// The handler is removed first, so no later broker change writes to a targets option that
        /// has already been disposed.
        /// </summary>
        public void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= UpdateTargetOptionDisabled;
            AskOption.Dispose();
            BidOption.Dispose();
            OrdersOption.Dispose();
            PositionsOption.Dispose();
            PriceAlertsOption.Dispose();
            TargetsOption.Dispose();
            TickVolumeOption.Dispose();
            PeriodSeparatorsOption.Dispose();
        }

        #endregion
    }
}
