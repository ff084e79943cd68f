/*
 * Declares the trade statistics card contract, exposing only the view model that displays the
 * loaded statistics.
 */
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard;

public partial interface IFollowerTradeStatisticCardViewModel : IViewModel
{
    ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
}
