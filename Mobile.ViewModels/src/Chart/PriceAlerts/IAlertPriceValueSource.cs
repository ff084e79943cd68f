/*
 * A double value source that can also hold a dirty value. The value is set through SetDirtyValue
 * and reported by IsDirty.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IAlertPriceValueSource : IValueSourcePerDependency<double>, IDisposable
    {
        bool IsDirty { get; }

        void SetDirtyValue(double? dirtyValue);
    }
}
