/*
 * Builds and edits the pixel geometry of a line that has start, end and middle markers. It creates
 * the shapes, decides which part a tap hits, and moves the markers when one is dragged or when the
 * chart's transformation changes. Every change of position goes through SetPixelCoordinates, so
 * the markers and the line's endpoints always agree and the middle marker stays at the midpoint.
 * Tap tests check the dots before the line, so a tap near a marker grabs the marker and not the
 * line under it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// A line between a start and an end marker with a middle marker between them. The end markers
	/// move one end; the middle marker or the line itself moves the whole line.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IThreePointsLineInteractionStrategy))]
	public sealed class ThreePointsLineInteractionStrategy : IThreePointsLineInteractionStrategy
	{
		private readonly IIsLineTappedService _isLineTappedService;
		/// <summary>
		/// Both tap margins are converted to pixels once, when the singleton is built.
		/// </summary>
		private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();
		private readonly double _maxLineTapDistanceInPixels = ChartConstants.LinesTapDistanceInDiu.ToPixels();

		public ThreePointsLineInteractionStrategy(IIsLineTappedService isLineTappedService)
		{
			_isLineTappedService = isLineTappedService;
		}

		public IThreePointsLineModel CreateRenderingModel(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates)
		{
			var kind = ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
			// All four shapes share one moving kind. The middle dot starts at the midpoint, for
			// example (50, 20) for ends at (0, 0) and (100, 40).
			return new ThreePointsLineModel(
				new LineShape(startCoordinates, endCoordinates, kind, _isLineTappedService, LineParameters.Default),
				new DotShape(startCoordinates, kind),
				new DotShape(endCoordinates, kind),
				new DotShape((startCoordinates + endCoordinates) / 2, kind));
		}

		/// <summary>
		/// Extending carries the line on past its end marker, whichever side of the start that is.
		/// </summary>
		public void UpdateRenderingModel(IThreePointsLineModel renderingModel, bool extendToInfinity, LineParameters lineParameters)
		{
			var line = renderingModel.LineShape;
			// Direction is read before anything changes. With start X at 100 and end X at 40 the
			// end lies to the left, so extending sets only the left flag.
			var endIsRight = line.EndPixelCoordinates.X >= line.StartPixelCoordinates.X;
			line.LineParameters = lineParameters;
			line.ExtendInfinitelyToRight = extendToInfinity && endIsRight;
			line.ExtendInfinitelyToLeft = extendToInfinity && !endIsRight;
			renderingModel.StartMarkerShape.Argb = lineParameters.Argb;
			renderingModel.EndMarkerShape.Argb = lineParameters.Argb;
			renderingModel.MiddleMarkerShape.Argb = lineParameters.Argb;
		}

		public IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// Dots win over the line; null means neither was hit.
			var dot = GetTappedShapeOnlyDots(renderingModel, pixelCoordinates);
			if (dot != null)
			{
				return dot;
			}
			return renderingModel.LineShape.IsTapped(pixelCoordinates, _maxLineTapDistanceInPixels) ? renderingModel.LineShape : null;
		}

		public IShape GetTappedShapeOnlyDots(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// Markers are checked in the order start, end, middle, so when they overlap, as on a
			// zero-length line, the start marker is returned.
			if (renderingModel.StartMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.StartMarkerShape;
			}
			if (renderingModel.EndMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.EndMarkerShape;
			}
			if (renderingModel.MiddleMarkerShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.MiddleMarkerShape;
			}
			return null;
		}

		/// <summary>
		/// A drawing is new while one of its points has no price or no time yet.
		/// </summary>
		public bool IsNewDrawing(IPoint startPoint, IPoint endPoint)
		{
			// For example, a start point that has a price but no time makes the drawing new.
			return !startPoint.Price.HasValue || !startPoint.DateTime.HasValue || !endPoint.Price.HasValue || !endPoint.DateTime.HasValue;
		}

		public void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates)
		{
			var start = renderingModel.StartMarkerShape.PixelCoordinates;
			var end = renderingModel.EndMarkerShape.PixelCoordinates;
			if (ReferenceEquals(shape, renderingModel.StartMarkerShape))
			{
				start = newCenterCoordinates;
			}
			else if (ReferenceEquals(shape, renderingModel.EndMarkerShape))
			{
				end = newCenterCoordinates;
			}
			else if (ReferenceEquals(shape, renderingModel.MiddleMarkerShape) || ReferenceEquals(shape, renderingModel.LineShape))
			{
				// Dragging the middle marker or the line moves both ends by the shape's offset. A
				// center at (50, 50) dragged to (60, 45) gives dx 10 and dy -5, so ends at (0, 0)
				// and (100, 100) become (10, -5) and (110, 95).
				var center = shape.CenterPixelCoordinates;
				var dx = newCenterCoordinates.X - center.X;
				var dy = newCenterCoordinates.Y - center.Y;
				start = new PixelCoordinates(start.X + dx, start.Y + dy);
				end = new PixelCoordinates(end.X + dx, end.Y + dy);
			}
			else
			{
				// A shape that does not belong to this model leaves the model unchanged.
				return;
			}
			SetPixelCoordinates(renderingModel, start, end);
		}

		public void HandleTransformationChanges(IThreePointsLineModel renderingModel, IPoint startPoint, IPoint endPoint,
			IUIThreadTransformationsProvider transformationsProvider)
		{
			// Converts the stored price and time points back to pixels, so the line follows the
			// chart's current transformation.
			SetPixelCoordinates(renderingModel, transformationsProvider.GetPixelCoordinates(startPoint),
				transformationsProvider.GetPixelCoordinates(endPoint));
		}

		private static void SetPixelCoordinates(IThreePointsLineModel renderingModel, PixelCoordinates start, PixelCoordinates end)
		{
			renderingModel.StartMarkerShape.PixelCoordinates = start;
			renderingModel.EndMarkerShape.PixelCoordinates = end;
			renderingModel.MiddleMarkerShape.PixelCoordinates = (start + end) / 2;
			renderingModel.LineShape.StartPixelCoordinates = start;
			renderingModel.LineShape.EndPixelCoordinates = end;
		}
	}
}
