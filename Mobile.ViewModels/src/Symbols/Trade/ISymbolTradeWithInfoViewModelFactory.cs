/*
 * Declares how callers get a symbol trade view model with info. A single Create call takes the
 * thread-safe chart context, the symbol context, the starting favorite and status button states,
 * and a method name string, and returns the view model interface.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeWithInfoViewModelFactory
    {
        ISymbolTradeWithInfoViewModel Create(IThreadSafeChartContext threadSafeChartContext, ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus, string methodName);
    }
}
