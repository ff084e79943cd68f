/*
 * Extends the disposable sheet parameter view model with a read-only Argb value.
 */
using Core.Tools.System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetColorParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        Argb Argb { get; }
    }
}
