/*
 * Updates the view port toward a desired X coordinate under the given coercion mode; disposable.
 */
using System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public interface IViewPortController : IDisposable
    {
        void UpdatePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode);
    }
}
