/*
 * Disposable boolean value source with no members beyond its base contracts.
 */
namespace Mobile.ViewModels.Accounts
{
    public interface ICurrentAccountFundsManagementEnabledValueSource : Mobile.Domain.ValueSources.IValueSource<bool>, System.IDisposable
    {
    }
}
