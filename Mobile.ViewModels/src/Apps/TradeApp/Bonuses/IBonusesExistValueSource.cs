/*
 * Disposable bool value source that redeclares Value and exposes an OnCollectionChanged method.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesExistValueSource : IValueSource<bool>, IDisposable
    {
        bool Value { get; }
        void OnCollectionChanged();
    }
}
