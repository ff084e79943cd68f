using System;

namespace Mobile.Domain.Chart.Crosshair
{
    public interface IDisposableValueSource<T>
    {
    }
}
