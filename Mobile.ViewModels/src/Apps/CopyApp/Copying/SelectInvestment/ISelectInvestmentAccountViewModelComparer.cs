/*
 * Adds an explicit two-argument Compare for account view models to the generic items comparer
 * contract.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentAccountViewModelComparer : Mobile.ViewModels.Instrumentation.Collections.Sorting.IItemsComparer<ISelectInvestmentAccountViewModel>
    {
        int Compare(ISelectInvestmentAccountViewModel left, ISelectInvestmentAccountViewModel right);
    }
}
