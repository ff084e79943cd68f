/*
 * Blotter item for a rejected order. It shows the title, account and main message text,
 * environment, order type, symbol, quantity text, order id and reject reason, plus a details
 * caption and its navigation command.
 */
using System;
using Mobile.Domain.Account;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IOrderRejectedItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }

        string AccountText { get; }
        string MainMessageText { get; }

        EnvironmentType EnvironmentType { get; }

        string OrderTypeString { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }

        long OrderId { get; }
        string ShowDetailsText { get; }
        string RejectReasonText { get; }
        INavigationCommand ShowDetailsCommand { get; }
    }
}
