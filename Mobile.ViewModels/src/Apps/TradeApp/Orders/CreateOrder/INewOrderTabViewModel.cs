/*
 * Common contract for a new order tab. It covers symbol selection and quotes, the trade side, size
 * with expected margin, stop loss, take profit, a comment limited by CommentMaxLength, and daily
 * change and high-low text, plus commands to place or share the order. TabKind tells which of the
 * four tab kinds an implementation is.
 */
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Core.Binding.Core;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface INewOrderTabViewModel : ICreateOrderTabViewModel
    {
        IMobileSymbolQuotesViewModel SymbolQuotesViewModel { get; }
        ISymbolSelectorViewModel SymbolSelectorViewModel { get; }
        ISymbolTakeProfitViewModel TakeProfitViewModel { get; }
        ISymbolStopLossViewModel StopLossViewModel { get; }
        TradeSide TradeSide { get; set; }
        string Comment { get; set; }
        int CommentMaxLength { get; }
        IDailyChangeValueSourceViewModel DailyChange { get; }
        ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel { get; }
        bool IsSellEnabled { get; }
        IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; }
        /// <summary>
        /// Placing an order goes through a navigation command, while sharing uses a plain mobile
        /// command. A button title and a thread-safe description accompany placing.
        /// </summary>
        INavigationCommand PlaceOrderCommand { get; }
        IMobileCommand ShareOrderCommand { get; }
        bool IsShareOrderEnabled { get; }
        IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        string CreateOrderButtonTitle { get; }
        CreateOrderTabKind TabKind { get; }
    }
}
