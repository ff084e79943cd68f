/*
 * Maps an IMainThreadDrawing to a sequence of IDrawingLevelViewModel, the element type that
 * IDrawingLevelsListViewModel.Levels holds.
 */
using System.Collections.Generic;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelsViewModelFactory
    {
        IEnumerable<IDrawingLevelViewModel> CreateLevels(IMainThreadDrawing drawing);
    }
}
