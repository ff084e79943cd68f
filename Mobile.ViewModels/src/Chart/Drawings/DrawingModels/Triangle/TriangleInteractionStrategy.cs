/*
 * Connects a triangle drawing to its rendering model. It creates models, restyles them, moves
 * corners when they are dragged, writes pixel positions back into the drawing's price and time
 * points, and converts those points to pixels again when the transformation changes. The drag
 * geometry comes from the get-coordinates service and is applied through the set-coordinates
 * service, but only when all three corners are known. The model's placement state decides which
 * calculation runs, so one MoveShape serves both finished triangles and placement. Tap tests first
 * reject taps outside the frame's bounds, then prefer the corner dots over the frame.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	/// <summary>
	/// The stored state is the three corner points; the frame and dots are rebuilt from them.
	/// </summary>
	[Export(InstanceKind.SingleInstance, "Chart", new[] { typeof(ITriangleInteractionStrategy) })]
	public sealed class TriangleInteractionStrategy : AbstractRenderingModelInteractionStrategy<ITriangleRenderingModel, IUIThreadTriangle>,
	                                                  ITriangleInteractionStrategy
	{
		private readonly IDuplicateThreePointsRenderingModelService _duplicateThreePointsRenderingModelService;
		private readonly IGetPixelCoordinatesForTriangleService _getPixelCoordinatesForTriangleService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly ISetPixelCoordinatesForTriangleShapesService _setPixelCoordinatesForTriangleShapesService;
		private readonly ITriangleCreateRenderingModelService _triangleCreateRenderingModelService;
		// One margin, converted once, serves both the bounds check and the dot checks in
		// GetTappedShape.
		private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();

		public TriangleInteractionStrategy(IGetPixelCoordinatesForTriangleService getPixelCoordinatesForTriangleService,
			ISetPixelCoordinatesForTriangleShapesService setPixelCoordinatesForTriangleShapesService,
			ITriangleCreateRenderingModelService triangleCreateRenderingModelService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateThreePointsRenderingModelService duplicateThreePointsRenderingModelService)
			: base(UIThreadDrawingType.Triangle)
		{
			_getPixelCoordinatesForTriangleService = getPixelCoordinatesForTriangleService;
			_setPixelCoordinatesForTriangleShapesService = setPixelCoordinatesForTriangleShapesService;
			_triangleCreateRenderingModelService = triangleCreateRenderingModelService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateThreePointsRenderingModelService = duplicateThreePointsRenderingModelService;
		}

		public override ITriangleRenderingModel CreateRenderingModel(IUIThreadTriangle drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return _triangleCreateRenderingModelService.CreateRenderingModel(drawing, screenBounds, transformationsProvider);
		}

		public override ITriangleRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadTriangle newUIThreadDrawing,
			IUIThreadTriangle originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The duplicate service receives the original's corner points and a callback that
			// builds the new drawing's model from the pixel corners it picks.
			return _duplicateThreePointsRenderingModelService.Duplicate(transformationsProvider,
				originalUIThreadDrawing.PointA, originalUIThreadDrawing.PointB, originalUIThreadDrawing.PointC,
				(a, b, c) => _triangleCreateRenderingModelService.Create(newUIThreadDrawing, a, b, c));
		}

		public override void UpdateRenderingModel(ITriangleRenderingModel renderingModel, IUIThreadTriangle uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			// Only style and lock change here; MoveShape and HandleTransformationChanges handle
			// positions.
			renderingModel.TriangleFrameShape.LineParameters = _lineParametersFactory.CreateFromDrawing(uiThreadDrawing);
			renderingModel.TriangleFrameShape.OpacityPercent = uiThreadDrawing.OpacityPercent;
			renderingModel.DotAShape.Argb = uiThreadDrawing.Argb;
			renderingModel.DotBShape.Argb = uiThreadDrawing.Argb;
			renderingModel.DotCShape.Argb = uiThreadDrawing.Argb;
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(ITriangleRenderingModel renderingModel, IUIThreadTriangle uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// This reverses HandleTransformationChanges: each dot's pixel position becomes a price
			// and a time, which are copied into the drawing's existing point objects.
			SetPoint(uiThreadDrawing.PointA, uiThreadTransformationsProvider.GetPoint(renderingModel.DotAShape.PixelCoordinates));
			SetPoint(uiThreadDrawing.PointB, uiThreadTransformationsProvider.GetPoint(renderingModel.DotBShape.PixelCoordinates));
			SetPoint(uiThreadDrawing.PointC, uiThreadTransformationsProvider.GetPoint(renderingModel.DotCShape.PixelCoordinates));
		}

		public override void MoveShape(ITriangleRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// A finished triangle moves one corner or all three. During placement, the corners not
			// yet placed follow the one being dragged.
			var (a, b, c) = renderingModel.PlacementState == DrawingPlacement.ThreePointsPlacementState.Finished
				? _getPixelCoordinatesForTriangleService.CalculatePixelCoordinates(renderingModel, shape, newCenterCoordinates)
				: _getPixelCoordinatesForTriangleService.CalculatePixelCoordinatesForPrototype(renderingModel, shape, newCenterCoordinates);
			// A null from the services, for a shape they do not handle, leaves the model
			// unchanged.
			if (a.HasValue && b.HasValue && c.HasValue)
			{
				_setPixelCoordinatesForTriangleShapesService.SetPixelCoordinatesForPoints(renderingModel, a.Value, b.Value, c.Value);
			}
		}

		public override void HandleTransformationChanges(ITriangleRenderingModel renderingModel, IUIThreadTriangle uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Pixel positions are rebuilt from the stored points whenever the transformation
			// changes.
			_setPixelCoordinatesForTriangleShapesService.SetPixelCoordinatesForPoints(renderingModel,
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointA),
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointB),
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointC));
		}

		public override IShape GetTappedShape(ITriangleRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The bounds, widened by the margin, give an early reject, and a tap just outside the
			// frame can still reach a corner dot.
			if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return null;
			}
			// Dots are tried in the order A, B, C, so corners that overlap, as at the start of
			// placement, resolve to A.
			if (renderingModel.DotAShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DotAShape;
			}
			if (renderingModel.DotBShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DotBShape;
			}
			if (renderingModel.DotCShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DotCShape;
			}
			// The frame is tested last, with its own rule and no extra margin.
			return renderingModel.TriangleFrameShape.IsTapped(pixelCoordinates) ? renderingModel.TriangleFrameShape : null;
		}

		private static void SetPoint(IPoint target, IPoint source)
		{
			target.Price = source.Price;
			// Only price and time are copied into the target; the point objects themselves are not
			// replaced.
			target.DateTime = source.DateTime;
		}
	}
}
