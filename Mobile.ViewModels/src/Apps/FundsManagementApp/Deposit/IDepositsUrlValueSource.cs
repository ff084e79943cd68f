/*
 * Value source contract for the deposits address that adds no members to IUrlValueSourceBase.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositsUrlValueSource : IUrlValueSourceBase
    {
    }
}
