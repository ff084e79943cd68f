/*
 * Computes the arrow head triangle for an arrow line from the line's start and end pixels. The tip
 * is always the end point, and the two wing points are derived from the line's direction.
 * CreateShape builds a new head with the drawing's colour and width, and AdjustShape refreshes
 * only those style values. AdjustShapeToLine recomputes the geometry after the line's markers have
 * moved.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// The arrow head sits on the line's end point (its top) and opens back along the line; its
	/// two wings lie a fixed length back from the tip, 30 degrees off the line.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IArrowCalculationService))]
	public sealed class ArrowCalculationService : IArrowCalculationService
	{
		/// <summary>
		/// Half of the opening angle, i.e. 30 degrees on each side of the line.
		/// </summary>
		private const double WingAngle = Math.PI / 6;
		/// <summary>
		/// The wing length is converted from 12 device-independent units once, when the service is
		/// constructed.
		/// </summary>
		private readonly double _wingLengthInPixels = 12d.ToPixels();

		public IArrowShape CreateShape(IUIThreadArrowLine arrowLine, PixelCoordinates lineStartPoint, PixelCoordinates lineEndPoint)
		{
			var (left, right) = GetWings(lineStartPoint, lineEndPoint);
			var arrowShape = new ArrowShape(left, lineEndPoint, right, arrowLine.Argb, arrowLine.LineWidth);
			return arrowShape;
		}

		public void AdjustShape(IArrowShape arrowShape, IUIThreadArrowLine drawing)
		{
			arrowShape.Argb = drawing.Argb;
			arrowShape.WidthInDiu = drawing.LineWidth;
		}

		public void AdjustShapeToLine(IArrowShape arrowShape, IThreePointsLineModel lineModel)
		{
			var start = lineModel.StartMarkerShape.PixelCoordinates;
			var end = lineModel.EndMarkerShape.PixelCoordinates;
			var (left, right) = GetWings(start, end);
			arrowShape.LeftPointPixelCoordinates = left;
			arrowShape.TopPointPixelCoordinates = end;
			arrowShape.RightPixelCoordinates = right;
		}

		private (PixelCoordinates, PixelCoordinates) GetWings(PixelCoordinates start, PixelCoordinates end)
		{
			// backAngle points from the tip back towards the start. For example, start (0, 0) and
			// end (10, 0) give π, so the wings lie at 150 and 210 degrees; with a 12-pixel wing
			// they land at about (-0.39, 6) and (-0.39, -6). When start equals end, Math.Atan2(0,
			// 0) returns 0, so the head opens towards positive X.
			var backAngle = Math.Atan2(start.Y - end.Y, start.X - end.X);
			return (Wing(end, backAngle + WingAngle), Wing(end, backAngle - WingAngle));
		}

		private PixelCoordinates Wing(PixelCoordinates tip, double angle)
		{
			// Steps the wing length from the tip along the given angle, using screen pixel axes.
			return new PixelCoordinates(tip.X + _wingLengthInPixels * Math.Cos(angle), tip.Y + _wingLengthInPixels * Math.Sin(angle));
		}
	}
}
