/*
 * Drives user interaction with an ellipse drawing on the chart and hands the geometry to injected
 * services. Creation and duplication build a rendering model from the drawing's stored A and C
 * points. GetTappedShape picks the handle or frame under a tap. MoveShape turns a drag into new A
 * and C pixel corners, which the set service spreads over all nine handles and the frame.
 * HandleTransformationChanges re-projects the stored points to pixels, and UpdateDrawingPoints
 * writes the model's A and C pixels back as price and time, so a move changes the drawing only
 * once that runs.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings.Ellipse;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;
using System;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	/// <summary>
	/// Shared interaction logic for ellipse drawings. The stored price/time state lives in A and
	/// C. B, D and the five midpoint handles are always derived from those two corners.
	/// </summary>
	[ExportAttribute(InstanceKind.SingleInstance, "Chart", new[] { typeof(IEllipseInteractionStrategy) })]
	public sealed class EllipseInteractionStrategy : AbstractRenderingModelInteractionStrategy<IEllipseRenderingModel, UIThreadDrawings.IUIThreadEllipse>, IEllipseInteractionStrategy
	{
		private readonly IDuplicateTwoPointsRenderingModelService _duplicateTwoPointsRenderingModelService;
		// MoveShape and HandleTransformationChanges both end in the set service, so every handle
		// layout comes from one A and C pair; the get service only supplies that pair for a drag.
		private readonly IGetPixelCoordinatesForEllipseService _getPixelCoordinatesForEllipseService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly IEllipseCreateRenderingModelService _ellipseCreateRenderingModelService;
		private readonly ISetPixelCoordinatesForEllipseShapesService _setPixelCoordinatesForEllipseShapesService;
		// Tap tolerance for the handles, converted with ToPixels. The same slack also widens the
		// TapBounds pre-check, so a handle sitting on the frame edge can still be hit from just
		// outside the ellipse.
		private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();

		// Passing UIThreadDrawingType.Ellipse to the base ties this strategy to ellipse drawings.
		public EllipseInteractionStrategy(IGetPixelCoordinatesForEllipseService getPixelCoordinatesForEllipseService,
			ISetPixelCoordinatesForEllipseShapesService setPixelCoordinatesForEllipseShapesService,
			IEllipseCreateRenderingModelService ellipseCreateRenderingModelService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateTwoPointsRenderingModelService duplicateTwoPointsRenderingModelService)
			: base(UIThreadDrawingType.Ellipse)
		{
			_getPixelCoordinatesForEllipseService = getPixelCoordinatesForEllipseService;
			_setPixelCoordinatesForEllipseShapesService = setPixelCoordinatesForEllipseShapesService;
			_ellipseCreateRenderingModelService = ellipseCreateRenderingModelService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateTwoPointsRenderingModelService = duplicateTwoPointsRenderingModelService;
		}

		// Creation is left wholly to the creation service; the symbol argument is not passed on.
		public override IEllipseRenderingModel CreateRenderingModel(UIThreadDrawings.IUIThreadEllipse drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return _ellipseCreateRenderingModelService.CreateRenderingModel(drawing, screenBounds,
				transformationsProvider);
		}

		// Both corners move by the same offset k = 20d.ToPixels(), so the copy keeps the
		// original's pixel size: A at (100, 50) and C at (180, 90) become (100+k, 50+k) and
		// (180+k, 90+k).
		public override IEllipseRenderingModel CreateRenderingModelForDuplicatedDrawing(
			UIThreadDrawings.IUIThreadEllipse newUIThreadEllipse,
			UIThreadDrawings.IUIThreadEllipse originalUIThreadEllipse, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The copy is placed from the original's A and C corners. The new ellipse supplies
			// only identity and style to the resulting model.
			return _duplicateTwoPointsRenderingModelService.Duplicate(
				uiThreadTransformationsProvider, 
				originalUIThreadEllipse.APoint, 
				originalUIThreadEllipse.CPoint,
				(startPixelCoordinates, endPixelCoordinates) =>
					_ellipseCreateRenderingModelService.Create(newUIThreadEllipse, startPixelCoordinates, endPixelCoordinates));
		}

		// Refreshes style and lock state only and leaves every position as it is; the frame gets
		// the line parameters and opacity, the nine dots only the line colour.
		public override void UpdateRenderingModel(IEllipseRenderingModel renderingModel, UIThreadDrawings.IUIThreadEllipse drawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			var lineArgb = drawing.Argb;
			var lineParameters = _lineParametersFactory.CreateFromDrawing(drawing);
			renderingModel.EllipseFrameShape.LineParameters = lineParameters;
			renderingModel.EllipseFrameShape.OpacityPercent = drawing.OpacityPercent;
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

		// The widened TapBounds test rejects far taps before any handle is examined; a null result
		// means nothing of this ellipse was hit.
		public override IShape GetTappedShape(IEllipseRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return null;
			}
			// The first match wins: corners and midpoints in fixed order, then O, then the frame
			// last. On a tiny ellipse the handles overlap, so A takes precedence over the
			// others. Reordering these checks changes which handle is grabbed.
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
			// The frame uses its own hit test with no handle tolerance, so it is reached only when
			// no dot matched within the tolerance.
			if (renderingModel.EllipseFrameShape.IsTapped(pixelCoordinates))
			{
				return renderingModel.EllipseFrameShape;
			}
			return null;
		}

		// newCoordinates is where the dragged shape should go; the get service answers with the
		// new A and C corners for that shape.
		public override void MoveShape(IEllipseRenderingModel renderingModel, IShape shape,
			PixelCoordinates newCoordinates, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			(PixelCoordinates? relativeAPixelCoordinates, PixelCoordinates? relativeCPixelCoordinates) = _getPixelCoordinatesForEllipseService
				.CalculatePixelCoordinates(renderingModel, shape, newCoordinates);

			// If either corner comes back empty, the model is left untouched, so no handle is
			// moved on its own.
			if ((relativeAPixelCoordinates.HasValue)
			    && (relativeCPixelCoordinates.HasValue))
			{
				_setPixelCoordinatesForEllipseShapesService
					.SetPixelCoordinatesForPoints(renderingModel, relativeAPixelCoordinates.Value, relativeCPixelCoordinates.Value);
			}
		}

		// Rebuilds every pixel position from the stored price and time of A and C, so the handles
		// follow the chart after its transformation changes; a drag position not yet written back
		// by UpdateDrawingPoints is overwritten.
		public override void HandleTransformationChanges(IEllipseRenderingModel ellipseRenderingModel, UIThreadDrawings.IUIThreadEllipse uiThreadEllipse,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			var relativeAPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadEllipse.APoint);
			var relativeCPixelCoordinates = transformationsProvider.GetPixelCoordinates(uiThreadEllipse.CPoint);
			_setPixelCoordinatesForEllipseShapesService
				.SetPixelCoordinatesForPoints(ellipseRenderingModel, relativeAPixelCoordinates, relativeCPixelCoordinates);
		}

		// Only A and C are stored: their current pixel positions are converted back to price and
		// time and written into the existing point objects field by field, so B, D and the
		// midpoints need no saving.
		public override void UpdateDrawingPoints(IEllipseRenderingModel renderingModel, UIThreadDrawings.IUIThreadEllipse uiThreadEllipse,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			var aPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.ADotShape.PixelCoordinates);
			var cPoint = uiThreadTransformationsProvider.GetPoint(renderingModel.CDotShape.PixelCoordinates);
			uiThreadEllipse.APoint.Price = aPoint.Price;
			uiThreadEllipse.APoint.DateTime = aPoint.DateTime;
			uiThreadEllipse.CPoint.Price = cPoint.Price;
			uiThreadEllipse.CPoint.DateTime = cPoint.DateTime;
		}
	}
}
