/*
 * Blotter item for a closed position. It gives net profit both as a decimal and as text with the
 * deposit currency. It also shows the title, account and main message, environment, direction,
 * symbol, quantity, take profit, stop loss and position id, plus an action caption with its
 * command.
 */
using System;
using Mobile.Domain.Account;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IPositionClosedItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string NetProfitWithDepositCurrency { get; }
        decimal NetProfit { get; }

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
        string ActionText { get; }
        INavigationCommand ActionCommand { get; }
    }
}
