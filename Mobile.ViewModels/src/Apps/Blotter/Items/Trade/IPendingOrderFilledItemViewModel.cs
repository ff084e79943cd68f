/*
 * Blotter item for a filled pending order. It shows the title, account and main message text,
 * environment, direction with order type, symbol, quantity text and order id, plus a position
 * action view model.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IPendingOrderFilledItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string AccountText { get; }
        string MainMessageText { get; }

        EnvironmentType EnvironmentType { get; }

        string DirectionAndOrderTypeText { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }

        long OrderId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
