/*
 * Navigatable view model whose Levels collection is typed by IDrawingLevelViewModel, so group and
 * extended levels can share one list.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelsListViewModel : INavigatableViewModel
    {
        IUIThreadCollection<IDrawingLevelViewModel> Levels { get; }
    }
}
