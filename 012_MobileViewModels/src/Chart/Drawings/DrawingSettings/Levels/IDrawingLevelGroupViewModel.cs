using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
    /// <summary>
    /// A level list entry that acts as a group heading and has a header.
    /// </summary>
    public interface IDrawingLevelGroupViewModel : IDrawingLevelViewModel
    {
        string Header { get; }
    }
}
