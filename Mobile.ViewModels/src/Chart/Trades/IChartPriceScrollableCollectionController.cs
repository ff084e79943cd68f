/*
 * Empty interface whose implementers promise only Dispose.
 */
using System;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IChartPriceScrollableCollectionController : IDisposable
    {
    }
}
