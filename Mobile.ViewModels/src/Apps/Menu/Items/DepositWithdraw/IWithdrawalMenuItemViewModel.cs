/*
 * Menu item contract for withdrawals that adds no members to IMenuItemViewModelBase.
 */
namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IWithdrawalMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}
