/*
 * A disposable wrapper exposing one UI-thread price line view model.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Lines
{
    public interface ISpotPriceLineViewModelWrapper : IDisposable
    {
        IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }
    }
}
