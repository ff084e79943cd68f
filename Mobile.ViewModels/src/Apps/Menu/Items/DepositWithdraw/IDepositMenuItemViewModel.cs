/*
 * Menu item contract for deposits that adds no members to IMenuItemViewModelBase.
 */
namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IDepositMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}
