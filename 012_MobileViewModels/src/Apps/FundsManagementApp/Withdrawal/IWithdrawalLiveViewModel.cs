namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalLiveViewModel : IFundsManagementLiveViewModel
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
