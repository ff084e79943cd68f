/*
 * Value source contract for the withdrawal address that adds no members to IUrlValueSourceBase.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalUrlValueSource : IUrlValueSourceBase
    {
    }
}
