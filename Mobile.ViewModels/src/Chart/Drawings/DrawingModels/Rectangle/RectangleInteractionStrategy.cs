/*
 * Ties the rectangle drawing to the chart through a generic rendering-model strategy base. It
 * builds the rendering model through injected services, restyles it, finds which dot or frame a
 * tap hits, moves dots and converts between pixel and chart coordinates. Only the opposite corners
 * A and C carry real positions. Every other dot is recomputed from them by the set-coordinates
 * service. MoveShape changes only pixel positions; UpdateDrawingPoints writes them back to the
 * drawing's price and time, and HandleTransformationChanges goes the other way.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using System;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	/// <summary>
	/// Registered as a single shared instance, so the class keeps no per-drawing state and every
	/// method works only on the model and drawing passed in.
	/// </summary>
	[ExportAttribute(InstanceKind.SingleInstance, "Chart", new[] { typeof(IRectangleInteractionStrategy) })]
	public sealed class RectangleInteractionStrategy : AbstractRenderingModelInteractionStrategy<IRectangleRenderingModel, UIThreadDrawings.IUIThreadRectangle>, IRectangleInteractionStrategy
	{
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;
		private readonly IGetPixelCoordinatesForRectangleService _getPixelCoordinatesForRectangleService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly IRectangleCreateRenderingModelService _rectangleCreateRenderingModelService;
		private readonly ISetPixelCoordinatesForRectangleShapesService _setPixelCoordinatesForRectangleShapesService;
		// One tolerance serves both the outer bounds check and every dot check in GetTappedShape;
		// it is 20 passed through ToPixels rather than a fixed pixel count.
		private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();

		public RectangleInteractionStrategy(IGetPixelCoordinatesForRectangleService getPixelCoordinatesForRectangleService,
			ISetPixelCoordinatesForRectangleShapesService setPixelCoordinatesForRectangleShapesService,
			IRectangleCreateRenderingModelService rectangleCreateRenderingModelService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(UIThreadDrawingType.Rectangle)
		{
			_getPixelCoordinatesForRectangleService = getPixelCoordinatesForRectangleService;
			_setPixelCoordinatesForRectangleShapesService = setPixelCoordinatesForRectangleShapesService;
			_rectangleCreateRenderingModelService = rectangleCreateRenderingModelService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		public override IRectangleRenderingModel CreateRenderingModel(UIThreadDrawings.IUIThreadRectangle drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			// Building the model, including its first pixel placement, is left entirely to the
			// create service.
			return _rectangleCreateRenderingModelService.CreateRenderingModel(drawing, screenBounds,
				transformationsProvider);
		}

		public override IRectangleRenderingModel CreateRenderingModelForDuplicatedDrawing(
			UIThreadDrawings.IUIThreadRectangle newUIThreadRectangle,
			UIThreadDrawings.IUIThreadRectangle originalUIThreadRectangle, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The duplicate service starts from the original's A and C chart points and hands the
			// callback start and end pixel positions. The callback builds the model for
			// newUIThreadRectangle, so the copy is its own drawing while its shape comes from the
			// original's corners.
			return _duplicateTwoPointsRenderingModelService.Duplicate(
				uiThreadTransformationsProvider, 
				originalUIThreadRectangle.APoint, 
				originalUIThreadRectangle.CPoint,
				(startPixelCoordinates, endPixelCoordinates) =>
					_rectangleCreateRenderingModelService.Create(newUIThreadRectangle, startPixelCoordinates, endPixelCoordinates));
		}

		public override void UpdateRenderingModel(IRectangleRenderingModel renderingModel, UIThreadDrawings.IUIThreadRectangle drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Restyles only and leaves positions alone: every dot takes the drawing's Argb, and
			// the frame gets fresh line parameters and opacity.
			var lineArgb = drawing.Argb;
			var lineParameters = _lineParametersFactory.CreateFromDrawing(drawing);
			renderingModel.RectangleFrameShape.LineParameters = lineParameters;
			renderingModel.RectangleFrameShape.OpacityPercent = drawing.OpacityPercent;
			renderingModel.ADotShape.Argb = lineArgb;
			renderingModel.A1DotShape.Argb = lineArgb;
			renderingModel.BDotShape.Argb = lineArgb;
			renderingModel.B1DotShape.Argb = lineArgb;
			renderingModel.CDotShape.Argb = lineArgb;
			renderingModel.C1DotShape.Argb = lineArgb;
			renderingModel.DDotShape.Argb = lineArgb;
			renderingModel.D1DotShape.Argb = lineArgb;
			renderingModel.ODotShape.Argb = lineArgb;
			renderingModel.IsLocked = drawing.IsLocked;
		}

		public override IShape GetTappedShape(IRectangleRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// Early exit: a tap farther than the tolerance outside the normalized A to C rectangle
			// returns null without testing any dot or the frame.
			if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return null;
			}
			// Dots are tried in the fixed order A, A1, B, B1, C, C1, D, D1, O, and the first match
			// wins. This matters on a small rectangle: once the tolerance exceeds its size, a tap
			// on O can fall inside A's enlarged boundary and return A.
			if (renderingModel.ADotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.ADotShape;
			}
			if (renderingModel.A1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.A1DotShape;
			}
			if (renderingModel.BDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.BDotShape;
			}
			if (renderingModel.B1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.B1DotShape;
			}
			if (renderingModel.CDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.CDotShape;
			}
			if (renderingModel.C1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.C1DotShape;
			}
			if (renderingModel.DDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DDotShape;
			}
			if (renderingModel.D1DotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.D1DotShape;
			}
			if (renderingModel.ODotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.ODotShape;
			}
			// The frame is checked last, with its own IsTapped test and no tolerance argument, so
			// the dots lying on the border take priority over it.
			if (renderingModel.RectangleFrameShape.IsTapped(pixelCoordinates))
			{
				return renderingModel.RectangleFrameShape;
			}
			return null;
		}

		public override void MoveShape(IRectangleRenderingModel renderingModel, IShape shape,
			PixelCoordinates newCoordinates, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			(PixelCoordinates? relativeAPixelCoordinates, PixelCoordinates? relativeCPixelCoordinates) = _getPixelCoordinatesForRectangleService
				.CalculatePixelCoordinates(renderingModel, shape, newCoordinates);

			// Unless both corners come back, the model is left unchanged rather than half-updated.
			if ((relativeAPixelCoordinates.HasValue)
			    && (relativeCPixelCoordinates.HasValue))
			{
				// Passing A and C is enough, because the service rebuilds the other seven dots and
				// the frame from them.
				_setPixelCoordinatesForRectangleShapesService
					.SetPixelCoordinatesForPoints(renderingModel, relativeAPixelCoordinates.Value, relativeCPixelCoordinates.Value);
			}
		}

		public override void HandleTransformationChanges(IRectangleRenderingModel rectangleRenderingModel, UIThreadDrawings.IUIThreadRectangle uiThreadRectangle,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Here the drawing's stored chart points are the source: their pixels are recomputed
			// under the current transformations, and all other dots are rebuilt from them.
			var relativeAPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadRectangle.APoint);
			var relativeCPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadRectangle.CPoint);
			_setPixelCoordinatesForRectangleShapesService
				.SetPixelCoordinatesForPoints(rectangleRenderingModel, relativeAPixelCoordinates, relativeCPixelCoordinates);
		}

		public override void UpdateDrawingPoints(IRectangleRenderingModel renderingModel, UIThreadDrawings.IUIThreadRectangle uiThreadRectangle,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Only A and C are read back, since every other dot is derived from them.
			var aPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.ADotShape.PixelCoordinates);
			var cPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.CDotShape.PixelCoordinates);
			// Price and time are written into the drawing's existing point objects rather than
			// replacing them, so anything holding APoint or CPoint sees the change.
			uiThreadRectangle.APoint.Price = aPoint.Price;
			uiThreadRectangle.APoint.DateTime = aPoint.DateTime;
			uiThreadRectangle.CPoint.Price = cPoint.Price;
			uiThreadRectangle.CPoint.DateTime = cPoint.DateTime;
		}
	}
}
