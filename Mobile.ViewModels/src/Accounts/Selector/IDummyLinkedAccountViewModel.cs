/*
 * Linked-account row contract with read-only account facts, two settable flags (IsChecked and
 * IsFirstInGroup), a confirmation command and a sharing-status event. Account and Title are
 * nullable, so a row may exist without either.
 */
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.ViewModels.Commands.Async;
using System;

namespace Mobile.ViewModels.Accounts.Selector
{
    public interface IDummyLinkedAccountViewModel : ILinkedAccountViewModel
    {
        /// <summary>
        /// May be null, so callers must check it before using account data.
        /// </summary>
        ICIdTraderAccount? Account { get; }
        bool HasName { get; }
        bool IsLive { get; }
        bool IsSwapFree { get; }
        string? Title { get; }
        bool IsChecked { get; set; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        bool TemporaryUnavailable { get; }
        bool IsConfirmationRequired { get; }
        IAsyncMobileCommand ConfirmationRequiredCommand { get; }
        bool IsFirstInGroup { get; set; }
        /// <summary>
        /// The event carries no data, so handlers read AccountSharingStatus to learn the new value.
        /// </summary>
        event Action? SharingStatusChanged;
        AccountSharingStatus AccountSharingStatus { get; }
    }
}
