/*
 * Supplies the header text for one of the four ellipse coordinates on the settings sheet. The text
 * pairs a coordinate title picked from the selected rectangle handle with the localized side name
 * from the position detection service. It is held in a calculated field that is refreshed whenever
 * the ellipse reports updated points from either thread. Dispose must be called to remove both
 * event handlers from the ellipse.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.Selection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.EllipseSettings
{
    public class EllipseCoordinatesHeaderViewModel : ViewModel, IHeaderDrawingParameterViewModel
    {
        private readonly IEllipseSelectedPointPositionDetectionService _ellipseSelectedPointPositionDetectionService;
        private readonly IMainThreadEllipse _mainThreadEllipse;
        private readonly ICalculatedField<string> _nameField;
        private readonly RectangleSelectedShape _shape;

        public EllipseCoordinatesHeaderViewModel(
            RectangleSelectedShape shape,
            IMainThreadEllipse mainThreadEllipse,
            IEllipseSelectedPointPositionDetectionService ellipseSelectedPointPositionDetectionService)
        {
            _shape = shape;
            _mainThreadEllipse = mainThreadEllipse;
            _ellipseSelectedPointPositionDetectionService = ellipseSelectedPointPositionDetectionService;
            // Name is read through this calculated field, which gets its text from CalculateName
            // and is told to recalculate by OnPointsUpdated.
            _nameField = CalculatedFields.CreateCalculatedField(this, nameof(Name), CalculateName);

            // Both the UI-thread and the main-thread point events go to the same handler, so the
            // header follows edits made from either side.
            _mainThreadEllipse.PointsUpdatedFromUiThread += OnPointsUpdated;
            _mainThreadEllipse.PointsUpdatedFromMainThread += OnPointsUpdated;
        }

        public string Name => _nameField.Value;

        /// <summary>
        /// The drawing argument is ignored; the header only needs the recalculation, since its text
        /// comes from the fixed shape and the service.
        /// </summary>
        private void OnPointsUpdated(IMainThreadDrawing drawing)
        {
            _nameField.Refresh();
        }

        /// <summary>
        /// For example, with LeftCenter the title is Coordinate1 and the service maps the shape to
        /// Left, so the result is the Coordinate1 text followed by the Left text in parentheses.
        /// </summary>
        private string CalculateName()
        {
            var coordinateTitle = CalculateCoordinateTitle(_shape);
            var pointPosition = _ellipseSelectedPointPositionDetectionService.GetPointPosition(_shape).ToLocalizedString();

            return $"{coordinateTitle} ({pointPosition})";
        }

        /// <summary>
        /// Only the four handles at the middle of each side are valid; any other handle, such as a
        /// corner, throws when the name is calculated.
        /// </summary>
        private static string CalculateCoordinateTitle(RectangleSelectedShape shape)
        {
            switch (shape)
            {
                case RectangleSelectedShape.LeftCenter:
                    return MobileStrings.Coordinate1;
                case RectangleSelectedShape.CenterTop:
                    return MobileStrings.Coordinate2;
                case RectangleSelectedShape.RightCenter:
                    return MobileStrings.Coordinate3;
                case RectangleSelectedShape.CenterBottom:
                    return MobileStrings.Coordinate4;
                default:
                    throw new ArgumentOutOfRangeException(nameof(shape), shape, "Ellipse drawing is set through 4 coordinates at Settings page: left, top, right, bottom");
            }
        }

        /// <summary>
        /// Removes both handlers, so the ellipse no longer keeps this view model alive or calls it
        /// after the sheet is gone.
        /// </summary>
        public void Dispose()
        {
            _mainThreadEllipse.PointsUpdatedFromUiThread -= OnPointsUpdated;
            _mainThreadEllipse.PointsUpdatedFromMainThread -= OnPointsUpdated;
        }
    }
}
