/*
 * Creates and updates the angle label shown on beams and on equidistant price channels. The label
 * text is the screen angle of the line from its start point to its end point. A beam's label sits
 * at the end point, while a channel's label sits at the midpoint. The label's visibility and
 * colour follow the drawing's ShowAngle option and colour on every update.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	/// <summary>
	/// The label shows the line's angle on screen in degrees, counter-clockwise from the
	/// horizontal (screen Y grows downwards, so a line going up has a positive angle).
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IBeamAngleService))]
	public sealed class BeamAngleService : IBeamAngleService
	{
		public void AdjustTextShape<T>(ITextShape textShape, T drawingWithAngle) where T : IUIThreadDrawing, IDrawingWithShowAngleOption
		{
			// Turning ShowAngle off only hides the label; its text and position are still kept
			// current by the other methods.
			textShape.IsVisible = drawingWithAngle.ShowAngle;
			textShape.Argb = drawingWithAngle.Argb;
		}

		public void AdjustTextShapeToEndPoint(ITextShape textShape, IThreePointsLineModel sourceLine)
		{
			textShape.PixelCoordinates = sourceLine.EndMarkerShape.PixelCoordinates;
			// The text is always taken from start towards end, so swapping the markers changes the
			// sign or quadrant of the angle.
			textShape.Text = FormatAngle(sourceLine.StartMarkerShape.PixelCoordinates, sourceLine.EndMarkerShape.PixelCoordinates);
		}

		public void AdjustTextShapeToMiddlePoint(ITextShape textShape, IThreePointsLineModel sourceLine)
		{
			textShape.PixelCoordinates = sourceLine.MiddleMarkerShape.PixelCoordinates;
			textShape.Text = FormatAngle(sourceLine.StartMarkerShape.PixelCoordinates, sourceLine.EndMarkerShape.PixelCoordinates);
		}

		public ITextShape CreateTextShape(PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates, IUIThreadBeamBase beam)
		{
			// For a beam the label is anchored at the end point.
			return Create(endPixelCoordinates, startPixelCoordinates, endPixelCoordinates, beam);
		}

		public ITextShape CreateTextShape(PixelCoordinates startPixelCoordinates, PixelCoordinates endPixelCoordinates,
			IUIThreadEquidistantPriceChannel uiThreadEquidistantPriceChannel)
		{
			// For a channel the label is anchored at the midpoint; for example, start (0, 0) and
			// end (10, 20) give (5, 10).
			return Create((startPixelCoordinates + endPixelCoordinates) / 2, startPixelCoordinates, endPixelCoordinates, uiThreadEquidistantPriceChannel);
		}

		private ITextShape Create<T>(PixelCoordinates at, PixelCoordinates start, PixelCoordinates end, T drawing)
			where T : IUIThreadDrawing, IDrawingWithShowAngleOption
		{
			// The label is placed above and to the right of its anchor. AdjustTextShape then
			// applies visibility and colour, so a drawing with ShowAngle off gets a hidden label
			// from the start.
			var textShape = new TextShape(at, FormatAngle(start, end), drawing.Argb, TextShapeVerticalAlignment.Above,
				TextShapeHorizontalAlignment.Right);
			AdjustTextShape(textShape, drawing);
			return textShape;
		}

		internal static string FormatAngle(PixelCoordinates start, PixelCoordinates end)
		{
			// The Y difference is start minus end because screen Y grows downwards. For example,
			// start (0, 10) and end (10, 0) give Atan2(10, 10), which is 45 degrees. Results range
			// from -180 to 180, and equal points give 0.
			var degrees = Math.Atan2(start.Y - end.Y, end.X - start.X) * 180d / Math.PI;
			// The invariant culture keeps one decimal with a dot separator whatever the device
			// locale, e.g. "45.0°".
			return degrees.ToString("0.0", CultureInfo.InvariantCulture) + "°";
		}
	}
}
