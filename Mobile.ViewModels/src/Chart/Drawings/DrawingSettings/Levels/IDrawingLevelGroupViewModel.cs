/*
 * Extends IDrawingLevelViewModel with a read-only Header, so a group entry can sit in any list
 * typed by IDrawingLevelViewModel.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    public interface IDrawingLevelGroupViewModel : IDrawingLevelViewModel
    {
        string Header { get; }
    }
}
