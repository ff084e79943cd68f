/*
 * A callback contract with one notice, taking no arguments, that a collection changed; it does not
 * say which items were added or removed.
 */
using Core.Container.Attributes;
using Core.Tools.Annotations;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;
using System.Linq;
using System;

namespace Mobile.Domain.Repositories.Collections
{
    public interface IRepositoryItemsChangedEventListener
    {
        void OnCollectionChanged();
    }
}
