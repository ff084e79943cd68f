/*
 * Blotter item for a modified position. It shows the title, account and main message text,
 * environment, direction, symbol, quantity, take profit, stop loss and position id, plus a
 * position action view model.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IPositionModifiedItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string AccountText { get; }
        string MainMessageText { get; }

        EnvironmentType EnvironmentType { get; }

        string DirectionText { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }

        string TakeProfit { get; }
        string StopLoss { get; }
        long PositionId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
