/*
 * Blotter item for a filled market order. It shows the title, account and main message text,
 * environment, trade side, symbol name, quantity text and position id, plus a position action view
 * model.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IMarketOrderFilledItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string AccountText { get; }
        string MainMessageText { get; }

        EnvironmentType EnvironmentType { get; }
        TradeSide TradeSide { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
        long PositionId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
