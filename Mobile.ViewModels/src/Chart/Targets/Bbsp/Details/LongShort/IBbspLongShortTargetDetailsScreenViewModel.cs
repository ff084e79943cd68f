/*
 * Navigatable LongShort details screen made of common details, LongShort prices, a header and a
 * trade view model. Its estimated profit is a thread-safe value source of strings, so the view
 * receives text rather than a number.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Details;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
   public interface IBbspLongShortTargetDetailsScreenViewModel : INavigatableViewModel
   {
      IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }
      IBbspLongShortTargetPricesViewModel PricesViewModel { get; }
      IBbspTargetHeaderViewModel HeaderViewModel { get; }
      ITargetTradeViewModel TradeViewModel { get; }
      IThreadSafeValueSourceViewModel<string> EstimatedProfitViewModel { get; }
   }
}
