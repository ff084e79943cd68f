/*
 * One selectable linked account in the selector, acting as both a check-box item and a grouped
 * account item. It exposes the account, its title with the broker name, short details, the logo,
 * and the live, swap-free and name flags. It also carries the unavailable and
 * temporarily-unavailable states and a confirmation-required state with its command.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    using System;
    using System.ComponentModel;
    using Commands.Async;
    using Dialogs.Base;
    using Domain.CId.Account;

    public interface ILinkedAccountViewModel :
        ICheckBoxItemViewModel,
        ITradingAccountItemViewModel,
        INotifyPropertyChanged,
        IDisposable
    {
        string TitleWithBrokerName { get; }
        ICIdTraderAccount Account { get; }
        bool HasName { get; }
        bool IsLive { get; }
        bool IsSwapFree { get; }
        string ShortDetailsText { get; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        bool TemporaryUnavailable { get; }
        bool IsUnavailable { get; }
        bool IsConfirmationRequired { get; }
        IAsyncMobileCommand ConfirmationRequiredCommand { get; }
    }
}
