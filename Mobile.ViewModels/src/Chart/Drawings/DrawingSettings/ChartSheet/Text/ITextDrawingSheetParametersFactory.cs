/*
 * Maps an IMainThreadText to a sequence rather than an array, so a caller that needs a count or
 * repeated passes may have to materialize it.
 */
using System.Collections.Generic;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Text
{
    public interface ITextDrawingSheetParametersFactory
    {
        IEnumerable<IDrawingParametersSheetParameterViewModel> Create(IMainThreadText textDrawing);
    }
}
