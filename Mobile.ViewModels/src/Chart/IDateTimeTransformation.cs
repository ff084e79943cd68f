/*
 * Horizontal mapping state: the view's end index and X coordinate, the zoom parameters, and the
 * last index with available data.
 */
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Chart
{
    public interface IDateTimeTransformation
    {
        int EndIndex { get; }

        ChartXCoordinate XCoordinate { get; }

        IZoomParameters ZoomParameters { get; }

        int EndOfAvailableDataIndex { get; }
    }
}
