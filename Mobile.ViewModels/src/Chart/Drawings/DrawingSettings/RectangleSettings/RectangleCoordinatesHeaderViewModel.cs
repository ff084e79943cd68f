/*
 * Header row for one rectangle corner whose label combines the corner's coordinate title with
 * where that point now lies relative to the opposite corner. The label is a calculated field that
 * is recomputed whenever the rectangle reports point changes from either thread, using the
 * position detection service.
 */
using System;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Selection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings
{
	public class RectangleCoordinatesHeaderViewModel : ViewModel, IHeaderDrawingParameterViewModel
	{
		private readonly IMainThreadRectangle _mainThreadRectangle;
		private readonly ICalculatedField<string> _nameField;
		private readonly IRectangleSelectedPointPositionDetectionService _rectangleSelectedPointPositionDetectionService;
		private readonly RectangleSelectedShape _shape;

		public RectangleCoordinatesHeaderViewModel(
			RectangleSelectedShape shape,
			IMainThreadRectangle mainThreadRectangle,
			IRectangleSelectedPointPositionDetectionService rectangleSelectedPointPositionDetectionService)
		{
			_shape = shape;
			_mainThreadRectangle = mainThreadRectangle;
			_rectangleSelectedPointPositionDetectionService = rectangleSelectedPointPositionDetectionService;

			// Name reads through this field, which CalculateName fills and OnPointsUpdated
			// refreshes.
			_nameField = CalculatedFields.CreateCalculatedField(
				this,
				nameof(Name),
				CalculateName);

			// Both events are handled, so point changes reported from either thread update the
			// label; Dispose must detach both handlers to release this view model from the
			// rectangle.
			_mainThreadRectangle.PointsUpdatedFromUiThread += OnPointsUpdated;
			_mainThreadRectangle.PointsUpdatedFromMainThread += OnPointsUpdated;
		}

		public string Name => _nameField.Value;

		private void OnPointsUpdated(IMainThreadDrawing a)
		{
			_nameField.Refresh();
		}

		private string CalculateName()
		{
			var coordinateTitle = CalculateCoordinateTitle(_shape);
			var positionString = _rectangleSelectedPointPositionDetectionService
				.GetPointPosition(_mainThreadRectangle, _shape)
				.ToLocalizedString();
			// Example: a TopLeftPoint moved below the other corner while staying earlier yields
			// the Coordinate1 string followed by the localized BottomLeft text in parentheses.
			return $"{coordinateTitle} ({positionString})";
		}

		private string CalculateCoordinateTitle(RectangleSelectedShape shape)
		{
			return shape switch
			{
				RectangleSelectedShape.TopLeftPoint => MobileStrings.Coordinate1,
				RectangleSelectedShape.BottomRightPoint => MobileStrings.Coordinate2,
				_ => throw new ArgumentOutOfRangeException(nameof(shape), shape, null)
			};
		}

		public void Dispose()
		{
			_mainThreadRectangle.PointsUpdatedFromUiThread -= OnPointsUpdated;
			_mainThreadRectangle.PointsUpdatedFromMainThread -= OnPointsUpdated;
		}
	}
}
