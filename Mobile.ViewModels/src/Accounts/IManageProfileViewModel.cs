namespace Mobile.ViewModels.Accounts
{
    using System.ComponentModel;
    using Base;
    using Core.Binding.Core;
    using Services.Analytic;

    /// <summary>
    /// Profile management page with one command for each area: PELLARO, credentials, sessions, account
    /// deletion and notifications.
    /// </summary>
    public interface IManageProfileViewModel :
        INavigatableViewModel,
        INotifyPropertyChanged,
        ITitleProvider,
        IAnalyticIdProvider,
        IPageViewModelShownInCurrentApp
    {
        IMobileCommand ManagePellaroCommand { get; }
        IMobileCommand ManageCredentialsCommand { get; }
        IMobileCommand ManageSessionsCommand { get; }
        IMobileCommand DeleteAccountCommand { get; }
        IMobileCommand NotificationsCommand { get; }
    }
}
