/*
 * Grouped account item carrying its sharing status, an event when that status changes, and a
 * settable first-in-group flag.
 */
namespace Mobile.ViewModels.Accounts
{
    using System;
    using Domain.Account;

    public interface ITradingAccountItemViewModel : ITradingAccountGroupedViewModel
    {
        bool IsFirstInGroup { get; set; }

        AccountSharingStatus AccountSharingStatus { get; }

        event Action SharingStatusChanged;
    }
}
