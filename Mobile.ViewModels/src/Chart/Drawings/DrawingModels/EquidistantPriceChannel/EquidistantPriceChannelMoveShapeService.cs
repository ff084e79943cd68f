/*
 * Moves one part of an equidistant price channel to a new pixel position. It first reduces the
 * whole channel to three values: the main line's start, the main line's end, and the vertical
 * offset of the additional line from the main start. MoveShape picks which of those values the
 * dragged shape changes. SetPixelCoordinates then rebuilds every marker and line from them, after
 * which the frame is refit and the text is realigned to the main line. A shape that belongs to
 * none of the handled parts leaves the model untouched.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel
{
	/// <summary>
	/// An end marker moves that end of both lines, keeping the channel's vertical width; the main
	/// line, its middle marker or the frame move the whole channel; the additional line or its
	/// marker only change the width.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IEquidistantPriceChannelMoveShapeService))]
	public sealed class EquidistantPriceChannelMoveShapeService : IEquidistantPriceChannelMoveShapeService
	{
		private readonly IEquidistantPriceChannelAdjustFrameService _adjustFrameService;
		private readonly IBeamAngleService _beamAngleService;

		public EquidistantPriceChannelMoveShapeService(IEquidistantPriceChannelAdjustFrameService adjustFrameService, IBeamAngleService beamAngleService)
		{
			_adjustFrameService = adjustFrameService;
			_beamAngleService = beamAngleService;
		}

		public void MoveShape(IEquidistantPriceChannelRenderingModel equidistantPriceChannelRenderingModel, IShape shape, PixelCoordinates newCenterCoordinates)
		{
			var model = equidistantPriceChannelRenderingModel;
			var main = model.MainThreePointsLineModel;
			var additional = model.AdditionalLineModel;
			var start = main.StartMarkerShape.PixelCoordinates;
			var end = main.EndMarkerShape.PixelCoordinates;
			// Width is read at the start ends only. For example, a main start Y of 100 and an
			// additional start Y of 140 give 40, and that 40 is kept when an end marker moves.
			var width = additional.LineShape.StartPixelCoordinates.Y - start.Y;
			if (ReferenceEquals(shape, main.StartMarkerShape))
			{
				start = newCenterCoordinates;
			}
			else if (ReferenceEquals(shape, main.EndMarkerShape))
			{
				end = newCenterCoordinates;
			}
			else if (ReferenceEquals(shape, main.MiddleMarkerShape) || ReferenceEquals(shape, main.LineShape) || ReferenceEquals(shape, model.FrameShape))
			{
				// The delta is taken from the dragged shape's current center. Dragging the middle
				// marker from (50,50) to (60,45) shifts both ends by (10,-5).
				var dx = newCenterCoordinates.X - shape.CenterPixelCoordinates.X;
				var dy = newCenterCoordinates.Y - shape.CenterPixelCoordinates.Y;
				start = new PixelCoordinates(start.X + dx, start.Y + dy);
				end = new PixelCoordinates(end.X + dx, end.Y + dy);
			}
			else if (ReferenceEquals(shape, additional.MiddleMarkerShape) || ReferenceEquals(shape, additional.LineShape))
			{
				// Only the vertical part of the drag counts. Any X movement is dropped, so the
				// additional line never leaves the main line's X range.
				width += newCenterCoordinates.Y - shape.CenterPixelCoordinates.Y;
			}
			else
			{
				// An unrecognised shape skips the rewrite, the frame adjustment and the text
				// adjustment alike.
				return;
			}
			SetPixelCoordinates(model, start, end, width);
			// The frame is adjusted only after the new coordinates are written, so it works from
			// the moved positions.
			_adjustFrameService.AdjustFrame(model);
			_beamAngleService.AdjustTextShapeToMiddlePoint(model.TextShape, main);
		}

		private static void SetPixelCoordinates(IEquidistantPriceChannelRenderingModel model, PixelCoordinates start, PixelCoordinates end, double width)
		{
			var main = model.MainThreePointsLineModel;
			main.StartMarkerShape.PixelCoordinates = start;
			main.EndMarkerShape.PixelCoordinates = end;
			// The middle marker is always recomputed as the midpoint. For example, a start of
			// (0,0) and an end of (100,40) put it at (50,20).
			main.MiddleMarkerShape.PixelCoordinates = (start + end) / 2;
			main.LineShape.StartPixelCoordinates = start;
			main.LineShape.EndPixelCoordinates = end;
			// The additional line copies the main line's X values and shifts both Y values by the
			// same width, so the two lines stay parallel.
			var additionalStart = new PixelCoordinates(start.X, start.Y + width);
			var additionalEnd = new PixelCoordinates(end.X, end.Y + width);
			model.AdditionalLineModel.LineShape.StartPixelCoordinates = additionalStart;
			model.AdditionalLineModel.LineShape.EndPixelCoordinates = additionalEnd;
			model.AdditionalLineModel.MiddleMarkerShape.PixelCoordinates = (additionalStart + additionalEnd) / 2;
		}
	}
}
