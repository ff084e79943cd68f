/*
 * Declares the screen for closing positions chosen by a filter. Four settable toggles select the
 * buy or sell side and profitable or losing net P&L, and a close command has its own caption.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ICloseFilteredPositionsViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
    {
        bool IsBuyTradeSideSelected { get; set; }
        bool IsSellTradeSideSelected { get; set; }
        bool IsNetPnLProfitableSelected { get; set; }
        bool IsNetPnLLosingSelected { get; set; }
        string ClosePositionsCommandText { get; }
        IMobileCommand ClosePositionsCommand { get; }
    }
}
