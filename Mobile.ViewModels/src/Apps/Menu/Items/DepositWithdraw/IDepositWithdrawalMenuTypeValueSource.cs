/*
 * Value source contract that yields a DepositWithdrawalMenuType and adds no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IDepositWithdrawalMenuTypeValueSource : IValueSource<DepositWithdrawalMenuType>
    {
    }
}
