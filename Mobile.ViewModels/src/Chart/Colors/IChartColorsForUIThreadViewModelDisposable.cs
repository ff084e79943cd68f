/*
 * Joins the UI-thread chart colors view model with IDisposable; it adds nothing else.
 */
using System;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IChartColorsForUIThreadViewModelDisposable : IChartColorsForUIThreadViewModel, IDisposable
    {
    }
}
