/*
 * Builds and keeps up to date the on-screen model of a horizontal line drawing, which is a dot
 * handle plus a line that spans the screen bounds at one pixel row. The row comes from the
 * drawing's price, or from the screen's vertical middle when no price is set. The placement
 * strategy reuses Create for its prototype. MoveShape changes only that row, and
 * UpdateDrawingPoints turns the dot's row back into the stored price. HandleTransformationChanges
 * works the other way and derives the row from the stored price when the chart's scale or size
 * changes.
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

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine
{
	/// <summary>
	/// The stored state is one price; the line spans the screen width at that price's pixel and
	/// can only be dragged up and down.
	/// </summary>
	[Export(InstanceKind.SingleInstance, "Chart", typeof(IHorizontalLineInteractionStrategy))]
	public sealed class HorizontalLineInteractionStrategy : AbstractRenderingModelInteractionStrategy<IHorizontalLineRenderingModel, IUIThreadHorizontalLine>,
	                                                        IHorizontalLineInteractionStrategy
	{
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;
		/// <summary>
		/// Both tap tolerances are converted from device-independent units to pixels once, when the
		/// strategy is constructed.
		/// </summary>
		private readonly double _maxDotsTapDistanceInPixels = ChartConstants.DotsTapDistanceInDiu.ToPixels();
		private readonly double _maxLineTapDistanceInPixels = ChartConstants.LinesTapDistanceInDiu.ToPixels();

		public HorizontalLineInteractionStrategy(IIsLineTappedService isLineTappedService, ILineParametersFactory lineParametersFactory)
			: base(UIThreadDrawingType.HorizontalLine)
		{
			_isLineTappedService = isLineTappedService;
			_lineParametersFactory = lineParametersFactory;
		}

		/// <summary>
		/// Public so the placement strategy can build a line at any row. The handle sits halfway
		/// between the left and right screen bounds, and both shapes accept only vertical moves.
		/// </summary>
		public IHorizontalLineRenderingModel Create(IUIThreadHorizontalLine drawing, double y, Bounds screenBounds)
		{
			var kind = ShapeMovingInteractionKind.MoveVertically;
			var renderingModel = new HorizontalLineRenderingModel(drawing.DrawingId,
				new DotShape(new PixelCoordinates((screenBounds.Left + screenBounds.Right) / 2, y), kind, AnchorKind.OnlyVertical),
				new LineShape(new PixelCoordinates(screenBounds.Left, y), new PixelCoordinates(screenBounds.Right, y), kind,
					_isLineTappedService, _lineParametersFactory.CreateFromDrawing(drawing)));
			// UpdateRenderingModel reads only the drawing, so no transformations provider is
			// passed here; the call copies line style, dot colour and lock state onto the new
			// shapes.
			UpdateRenderingModel(renderingModel, drawing, null, screenBounds);
			return renderingModel;
		}

		public override IHorizontalLineRenderingModel CreateRenderingModel(IUIThreadHorizontalLine drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return Create(drawing, GetY(drawing, transformationsProvider, screenBounds), screenBounds);
		}

		public override IHorizontalLineRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadHorizontalLine newUIThreadDrawing,
			IUIThreadHorizontalLine originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The copy keeps the original's row shifted by a fixed offset in pixels, so it appears
			// next to the original instead of on top of it. The new drawing's own price is not
			// read here.
			var y = GetY(originalUIThreadDrawing, transformationsProvider, screenBounds) + ChartConstants.DuplicatedDrawingOffsetInDiu.ToPixels();
			return Create(newUIThreadDrawing, y, screenBounds);
		}

		/// <summary>
		/// Refreshes only style and lock state. Geometry is left to MoveShape and
		/// HandleTransformationChanges.
		/// </summary>
		public override void UpdateRenderingModel(IHorizontalLineRenderingModel renderingModel, IUIThreadHorizontalLine uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			renderingModel.LineShape.LineParameters = _lineParametersFactory.CreateFromDrawing(uiThreadDrawing);
			renderingModel.CentralDot.Argb = uiThreadDrawing.Argb;
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(IHorizontalLineRenderingModel renderingModel, IUIThreadHorizontalLine uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Only the dot is read: UpdateY keeps the dot and the line on the same row, so the
			// dot's Y is the line's Y.
			uiThreadDrawing.Price = uiThreadTransformationsProvider.GetPriceByPixel(renderingModel.CentralDot.PixelCoordinates.Y);
		}

		public override void MoveShape(IHorizontalLineRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// The X of the new centre is ignored whichever shape is dragged, so the line keeps its
			// current ends and stays horizontal.
			renderingModel.UpdateY(newCenterCoordinates.Y);
		}

		public override void HandleTransformationChanges(IHorizontalLineRenderingModel renderingModel, IUIThreadHorizontalLine uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Rebuilds the ends from the current screen bounds as well as the row, so the line
			// also follows a change in panel width.
			renderingModel.UpdateCoordinates(screenBounds.Left, screenBounds.Right, GetY(uiThreadDrawing, transformationsProvider, screenBounds));
		}

		public override IShape GetTappedShape(IHorizontalLineRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The dot is checked first because it lies on the line; a tap near it selects the
			// handle rather than the line.
			if (renderingModel.CentralDot.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.CentralDot;
			}
			// Returns null when the tap misses both shapes.
			return renderingModel.LineShape.IsTapped(pixelCoordinates, _maxLineTapDistanceInPixels) ? renderingModel.LineShape : null;
		}

		/// <summary>
		/// A line without a price starts in the middle of the screen.
		/// </summary>
		private static double GetY(IUIThreadHorizontalLine drawing, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			return drawing.Price.HasValue
				? transformationsProvider.GetPixelByPrice(drawing.Price.Value)
				: (screenBounds.Top + screenBounds.Bottom) / 2;
		}
	}
}
