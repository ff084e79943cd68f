/*
 * Disposable boolean value source with no members beyond its base contracts.
 */
using System;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    public interface IIsCreatingAnyTradingAccountValueSource : Mobile.Domain.ValueSources.IValueSource<bool>, IDisposable
    {
    }
}
