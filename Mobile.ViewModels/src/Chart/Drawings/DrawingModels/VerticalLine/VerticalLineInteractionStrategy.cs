/*
 * Turns a vertical line drawing, which stores a single date-time, into a rendering model and keeps
 * the two in step. Create builds a line the full height of the screen at a given x, with a central
 * dot halfway down, and then copies style and lock state from the drawing. GetX maps the stored
 * time to a pixel and falls back to the screen centre. A drag changes only the model's x, and
 * UpdateDrawingPoints then writes the time under the dot back to the drawing.
 * HandleTransformationChanges derives x and height again from the drawing.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
	/// <summary>
	/// The stored state is one time; the line spans the screen height at that time's pixel and
	/// can only be dragged sideways.
	/// </summary>
	[Export(InstanceKind.SingleInstance, "Chart", typeof(IVerticalLineInteractionStrategy))]
	public sealed class VerticalLineInteractionStrategy : AbstractRenderingModelInteractionStrategy<IVerticalLineRenderingModel, IUIThreadVerticalLine>,
	                                                      IVerticalLineInteractionStrategy
	{
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;
		/// <summary>
		/// Both tap tolerances are converted from device-independent units to pixels once, when the
		/// strategy is constructed.
		/// </summary>
		private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();
		private readonly double _maxLineTapDistanceInPixels = ChartConstants.LinesTapDistanceInDiu.ToPixels();

		public VerticalLineInteractionStrategy(IIsLineTappedService isLineTappedService, ILineParametersFactory lineParametersFactory)
			: base(UIThreadDrawingType.VerticalLine)
		{
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		public IVerticalLineRenderingModel Create(IUIThreadVerticalLine drawing, double x, Bounds screenBounds)
		{
			// Both shapes use MoveHorizontally, and the dot is also anchored horizontally only, so
			// a drag never moves the line up or down.
			var kind = ShapeMovingInteractionKind.MoveHorizontally;
			// Example: bounds Top 0 and Bottom 600 with x 120 give a dot at (120, 300) and a line
			// from (120, 0) to (120, 600).
			var renderingModel = new VerticalLineRenderingModel(drawing.DrawingId,
				new DotShape(new PixelCoordinates(x, (screenBounds.Top + screenBounds.Bottom) / 2), kind, AnchorKind.OnlyHorizontal),
				new LineShape(new PixelCoordinates(x, screenBounds.Top), new PixelCoordinates(x, screenBounds.Bottom), kind,
					_isLineTappedService, _lineParametersFactory.CreateFromDrawing(drawing)));
			// A null transformations provider is acceptable here because UpdateRenderingModel
			// reads only the drawing.
			UpdateRenderingModel(renderingModel, drawing, null, screenBounds);
			return renderingModel;
		}

		public override IVerticalLineRenderingModel CreateRenderingModel(IUIThreadVerticalLine drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return Create(drawing, GetX(drawing, transformationsProvider, screenBounds), screenBounds);
		}

		public override IVerticalLineRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadVerticalLine newUIThreadDrawing,
			IUIThreadVerticalLine originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The copy sits one fixed offset to the right of the original's x, so the two do not
			// overlap. The new drawing's own time is not read.
			var x = GetX(originalUIThreadDrawing, transformationsProvider, screenBounds) + ChartConstants.DuplicatedDrawingOffsetInDiu.ToPixels();
			return Create(newUIThreadDrawing, x, screenBounds);
		}

		public override void UpdateRenderingModel(IVerticalLineRenderingModel renderingModel, IUIThreadVerticalLine uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			renderingModel.LineShape.LineParameters = _lineParametersFactory.CreateFromDrawing(uiThreadDrawing);
			renderingModel.CentralDot.Argb = uiThreadDrawing.Argb;
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(IVerticalLineRenderingModel renderingModel, IUIThreadVerticalLine uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// After a drag the dot's x is the value that gets stored; the line's ends share that x
			// through UpdateCoordinates.
			uiThreadDrawing.DateTime = uiThreadTransformationsProvider.GetAbsoluteDateTimeByPixel(renderingModel.CentralDot.PixelCoordinates.X);
		}

		public override void MoveShape(IVerticalLineRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Only X of the new centre is used, so whether the dot or the line was grabbed, the
			// whole model shifts sideways and keeps its top and bottom.
			renderingModel.UpdateX(newCenterCoordinates.X);
		}

		public override void HandleTransformationChanges(IVerticalLineRenderingModel renderingModel, IUIThreadVerticalLine uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Top and bottom are re-read from the current bounds, so the line also stretches to a
			// resized panel.
			renderingModel.UpdateCoordinates(GetX(uiThreadDrawing, transformationsProvider, screenBounds), screenBounds.Top, screenBounds.Bottom);
		}

		public override IShape GetTappedShape(IVerticalLineRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The dot is tested first, so a tap near both the handle and the line picks the dot. A
			// null result means neither shape was hit.
			if (renderingModel.CentralDot.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.CentralDot;
			}
			return renderingModel.LineShape.IsTapped(pixelCoordinates, _maxLineTapDistanceInPixels) ? renderingModel.LineShape : null;
		}

		/// <summary>
		/// A line without a time, or with a time the chart cannot place, starts in the middle.
		/// </summary>
		private static double GetX(IUIThreadVerticalLine drawing, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// The lookup yields a nullable pixel. Example: bounds Left 0 and Right 800 with no
			// pixel for the time give x 400.
			var x = drawing.DateTime.HasValue ? transformationsProvider.GetAbsolutePixelByDateTime(drawing.DateTime.Value) : null;
			return x ?? (screenBounds.Left + screenBounds.Right) / 2;
		}
	}
}
