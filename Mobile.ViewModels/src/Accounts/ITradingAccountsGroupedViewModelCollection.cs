/*
 * Collection of grouped account view models that also raises collection-changed notifications,
 * with no members added.
 */
using System.Collections.Specialized;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountsGroupedViewModelCollection : IViewModelCollection<ITradingAccountGroupedViewModel>, INotifyCollectionChanged
    {
    }
}
