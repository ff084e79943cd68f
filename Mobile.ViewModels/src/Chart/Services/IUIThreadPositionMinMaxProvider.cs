/*
 * Returns the last known position range or null, and must be disposed.
 */
using System;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IUIThreadPositionMinMaxProvider : IDisposable
    {
        MinMax? GetLastKnownMinMax();
    }
}
