/*
 * A disposable holder of the price alerts as repository items.
 */
using System;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertsCollection : IDisposable
    {
        IRepositoryItems<IPriceAlert> Items { get; }
    }
}
