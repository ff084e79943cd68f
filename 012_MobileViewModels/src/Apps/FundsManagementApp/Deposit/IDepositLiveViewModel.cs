namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositLiveViewModel : IFundsManagementLiveViewModel
    {
        string AnalyticScreenId { get; }
        string Title { get; }
    }
}
