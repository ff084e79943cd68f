/*
 * Declares the source of recently used indicators: a repository of metadata items, MarkAsUsed
 * taking an indicator name, and an OrderChanged event.
 */
using System;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    public interface IRecentlyUsedIndicatorsService
    {
        IRepositoryItems<IndicatorMetadata> Items { get; }

        void MarkAsUsed(string indicatorName);

        event Action OrderChanged;
    }
}
