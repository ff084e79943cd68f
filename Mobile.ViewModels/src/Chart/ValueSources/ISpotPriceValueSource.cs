/*
 * Disposable value source for the spot price; null means no price is available.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.ValueSources
{
    public interface ISpotPriceValueSource : IValueSource<double?>, IDisposable
    {
    }
}
