/*
 * Empty contract, used as the item type of the grouped accounts collection.
 */
namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountGroupedViewModel
    {
    }
}
