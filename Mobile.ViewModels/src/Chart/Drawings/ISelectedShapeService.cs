/*
 * Converts between a SelectedShape value and the matching IShape of a rendering model, in both
 * directions.
 */
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface ISelectedShapeService {
        SelectedShape GetSelectedShape(IRenderingModel renderingModel, IShape shape);
        IShape GetSelectedIShape(IRenderingModel renderingModel, SelectedShape shape);
    }
}
