/*
 * Base contract for every drawing's rendering model: an instance id, the drawing type, rendering
 * and tap bounds, the selected shape and a lock flag.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IRenderingModel {
        string InstanceId { get; }
        UIThreadDrawingType DrawingType { get; }

        Bounds RenderingBounds { get; }
        Bounds TapBounds { get; }

        IShape SelectedShape { get; }

        bool IsLocked { get; set; }

        /// <summary>
        /// Takes a SelectedShape value while the SelectedShape property returns an IShape;
        /// ISelectedShapeService converts between the two.
        /// </summary>
        void Select(SelectedShape selectedShape);
    }
}
