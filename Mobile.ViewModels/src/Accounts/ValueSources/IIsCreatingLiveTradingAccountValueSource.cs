/*
 * Disposable boolean value source with no members beyond its base contracts.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    public interface IIsCreatingLiveTradingAccountValueSource : IValueSource<bool>, IDisposable
    {
    }
}
