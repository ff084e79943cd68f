/*
 * Filters trader accounts for start copying; Changed tells listeners to re-run MatchesTheFilter,
 * and implementers are disposable.
 */
using Mobile.Domain.CId.Account;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingAccountFilter : Mobile.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<ICIdTraderAccount>, IDisposable
    {
        event Action Changed;
        bool MatchesTheFilter(ICIdTraderAccount account);
    }
}
