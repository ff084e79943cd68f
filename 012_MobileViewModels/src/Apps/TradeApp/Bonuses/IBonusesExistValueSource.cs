using System;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesExistValueSource : IValueSource<bool>, IDisposable
    {
        bool Value { get; }
        void OnCollectionChanged();
    }
}
