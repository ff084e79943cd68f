/*
 * A disposable integer value source giving a panel's scale precision.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    public interface IScalePrecisionValueSource : IValueSource<int>, IDisposable
    {
    }
}
