/*
 * Decides for each item whether it passes, and exposes a Changed event that fires when that rule
 * changes.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public interface IRepositoryItemsFilter<T>
    {
        event Action Changed;
        bool MatchesTheFilter(T item);
    }
}
