/*
 * Full view of one trading account, with display texts, an editable name, hidden and swap-free
 * flags, and the account object itself. It offers commands to rename, toggle hidden, share,
 * revoke, decline and handle a required confirmation. It also exposes visibility flags for the
 * share, decline and revoke buttons. It combines validation, grouped-item behaviour and
 * property-change notification, and exposes the underlying account through
 * CIdTraderAccountInMainThread.
 */
namespace Mobile.ViewModels.Accounts
{
    using Commands.Async;
    using Core.Binding.Core;
    using Domain.CId.Account;
    using Selector;
    using Validation;

    public interface ITradingAccountViewModel :
            IViewModelWithValidation,
            ITradingAccountItemViewModel,
            System.ComponentModel.INotifyPropertyChanged
    {
        string Title { get; }
        string Subtitle { get; }
        string AccountName { get; set; }
        string SharingPartnerNicknameOrEmail { get; }
        string SharingPartnerNicknameOrEmailDescription { get; }
        bool IsHidden { get; }
        bool IsSwapFree { get; }
        ICIdTraderAccount CIdTraderAccountInMainThread { get; }

        IAsyncMobileRelayCommandWithBusy UpdateAccountNameCommand { get; }
        IAsyncMobileRelayCommandWithBusy ToggleIsHiddenCommand { get; }
        IMobileCommand ShareAccountCommand { get; }
        IMobileCommand RevokeAccountCommand { get; }
        IMobileCommand DeclineAccountCommand { get; }
        IAsyncMobileCommand ConfirmationRequiredCommand { get; }
        bool IsAccountNameCanBeChanged { get; }
        bool IsUnshared { get; }
        bool IsShareAccountButtonVisible { get; }
        bool IsDeclineAccessButtonVisible { get; }
        bool IsRevokeAccessButtonVisible { get; }
        bool IsConfirmationRequired { get; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
    }
}
