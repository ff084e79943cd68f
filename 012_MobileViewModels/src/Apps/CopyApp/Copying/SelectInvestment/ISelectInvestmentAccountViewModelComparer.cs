namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentAccountViewModelComparer
    {
        int Compare(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right);
    }
}
