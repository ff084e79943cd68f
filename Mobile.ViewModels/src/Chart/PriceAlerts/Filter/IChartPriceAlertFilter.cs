/*
 * A disposable repository items filter over a chart's price alerts.
 */
using System;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Chart.PriceAlerts.Filter
{
    public interface IChartPriceAlertFilter : IRepositoryItemsFilter<IPriceAlert>, IDisposable
    {
    }
}
