using Mobile.Domain.CId.Account;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingAccountFilter : IDisposable
    {
        event Action Changed;
        bool MatchesTheFilter(ICIdTraderAccount account);
    }
}
