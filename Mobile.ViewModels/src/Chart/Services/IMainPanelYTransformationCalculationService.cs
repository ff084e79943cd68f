/*
 * Computes the main panel's Y transformation for a given height in pixels, and must be disposed.
 */
using System;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IMainPanelYTransformationCalculationService : IDisposable
    {
        IYTransformation Calculate(IMainPanelViewModel mainPanelViewModel, double heightInPixels);
    }
}
