/*
 * A grouped trading-account entry that adds only a title.
 */
namespace Mobile.ViewModels.Accounts
{
    public interface IAccountSharingStatusGroupViewModel : ITradingAccountGroupedViewModel
    {
        string Title { get; }
    }
}
