/*
 * Combines a trade header and a trade view model behind one disposable contract that has its own
 * Activate and Deactivate.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Symbols.Trade
{
    public interface ISymbolTradeWithInfoViewModel : IDisposable
    {
        /// <summary>
        /// The same Activate and Deactivate pair is also declared on both children,
        /// ISymbolTradeHeaderViewModel and ISymbolTradeViewModel.
        /// </summary>
        void Activate();
        void Deactivate();
        /// <summary>
        /// Both children are disposable and exposed through getters only, so holders can reach them
        /// but cannot replace them through this contract.
        /// </summary>
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        ISymbolTradeViewModel TradeViewModel { get; }
    }
}
