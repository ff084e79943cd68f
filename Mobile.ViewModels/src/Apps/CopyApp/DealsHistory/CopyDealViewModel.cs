/*
 * Presents one historical copy deal as a list row. The constructor captures the symbol name,
 * opening side, net profit, filled size and open and close times. It also builds a command that
 * opens the deal details page with the deal and the provider currency info. Times and size are
 * thread-safe value sources made by injected factories, and Dispose releases the two time sources.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    public class CopyDealViewModel : ViewModel, ICopyDealViewModel
    {
        public CopyDealViewModel(ICopyDeal copyDeal, 
            IAssetInfo strategyProviderDepositCurrencyInfo,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            ICopyFormattedSizeValueSourceViewModelFactory copyFormattedSizeValueSourceViewModelFactory,
            INavigationCommandFactory navigationCommandFactory)
        {
            Deal = copyDeal;
            SymbolName = copyDeal.Symbol.Name;
            // Side shows the opening direction, which is the opposite of the deal's recorded side.
            Side = copyDeal.GetOpeningDirection();
            // This is null when the deal has no close position detail, and the opening time below
            // then receives null too.
            NetPL = copyDeal.ClosePositionDetail?.NetProfit;
            OpeningTime = userOffsetTimeValueSourceFactory.CreateViewModel(copyDeal.ClosePositionDetail?.PositionOpenTime);
            ClosingTime = userOffsetTimeValueSourceFactory.CreateViewModel(copyDeal.ExecutionTime);

            ShowDetailsCommand = navigationCommandFactory.Create(typeof(CopyDealDetailsPageViewModel),
                new CopyDealDetailsPageViewModelParameter
                {
                    CopyDeal = copyDeal,
                    ProviderCurrencyInfo = strategyProviderDepositCurrencyInfo
                });

            // The size is built from the deal's filled volume and formatted against the deal's
            // symbol.
            FormattedSize = copyFormattedSizeValueSourceViewModelFactory.Create(copyDeal.Symbol,
                Mobile.Domain.Sizes.Size.FromVolume(copyDeal.FilledVolume));
        }

        public ICopyDeal Deal { get; }

        public string SymbolName { get; }

        public TradeSide Side { get; }

        public IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

        public decimal? NetPL { get; }

        public IThreadSafeValueSourceViewModel<DateTime?> OpeningTime { get; }

        public IThreadSafeValueSourceViewModel<DateTime?> ClosingTime { get; }

        public IMobileCommand ShowDetailsCommand { get; }

        public void Dispose()
        {
            OpeningTime.Dispose();
            ClosingTime.Dispose();
        }
    }
}
