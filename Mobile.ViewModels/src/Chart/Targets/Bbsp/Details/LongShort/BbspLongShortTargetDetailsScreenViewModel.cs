/*
 * Builds the long/short target details screen from child view models and two disposable sources
 * that the caller passes in. The screen creates none of its parts but owns all of them. The
 * constructor activates the trade view model once every part is in place. Dispose releases each
 * consumer before the source that feeds it, then the shared header, price and common parts.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Details;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    public sealed class BbspLongShortTargetDetailsScreenViewModel : ViewModel, IBbspLongShortTargetDetailsScreenViewModel, IDisposable
    {
        /// <summary>
        /// Held only as IDisposable: the screen never reads these sources, it only keeps them so
        /// that Dispose can release them.
        /// </summary>
        private readonly IDisposable _tradingDataProvider;
        private readonly IDisposable _estimatedProfitSource;

        public BbspLongShortTargetDetailsScreenViewModel(string title,
            IBbspTargetCommonDetailsViewModel commonDetailsViewModel,
            IBbspLongShortTargetPricesViewModel pricesViewModel,
            IBbspTargetHeaderViewModel headerViewModel,
            ITargetTradeViewModel tradeViewModel,
            IDisposable tradingDataProvider,
            IDisposable estimatedProfitSource,
            IThreadSafeValueSourceViewModel<string> estimatedProfitViewModel)
        {
            Title = title;
            CommonDetailsViewModel = commonDetailsViewModel;
            PricesViewModel = pricesViewModel;
            HeaderViewModel = headerViewModel;
            TradeViewModel = tradeViewModel;
            _tradingDataProvider = tradingDataProvider;
            _estimatedProfitSource = estimatedProfitSource;
            EstimatedProfitViewModel = estimatedProfitViewModel;
            // Activation comes last, so the trade view model starts only after every property it
            // might read through the screen has been assigned.
            TradeViewModel.Activate();
        }

        public string Title { get; }
        /// <summary>
        /// The same analytics id as the neutral screen, so both variants report as one screen.
        /// </summary>
        public string AnalyticScreenId => "BbspTargetDetails";
        public IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
        public IBbspLongShortTargetPricesViewModel PricesViewModel { get; }
        public IBbspTargetHeaderViewModel HeaderViewModel { get; }
        public ITargetTradeViewModel TradeViewModel { get; }
        public IThreadSafeValueSourceViewModel<string> EstimatedProfitViewModel { get; }

        public void Dispose()
        {
            // The estimated-profit view model goes before its source, and the trade view model
            // before the trading data provider, so no consumer outlives what feeds it.
            EstimatedProfitViewModel.Dispose();
            _estimatedProfitSource.Dispose();
            TradeViewModel.Dispose();
            _tradingDataProvider.Dispose();
            CommonDetailsViewModel.Dispose();
            PricesViewModel.Dispose();
            HeaderViewModel.Dispose();
        }
    }
}
