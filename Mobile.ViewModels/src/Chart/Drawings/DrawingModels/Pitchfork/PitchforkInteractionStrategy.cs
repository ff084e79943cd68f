/*
 * Connects a pitchfork drawing to its on-screen model. Creation and duplication go through the
 * shared create service. Drags are turned into new positions for A, B and C by the get-pixel
 * service and then applied to all shapes by the set-pixel service. Which rules apply depends on
 * whether placement has finished. After a drag, UpdateDrawingPoints writes A, B and C back as
 * price and time; D is never stored because it is rebuilt. Tap tests go from the outer bounds, to
 * each dot, to the frame.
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

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// The stored state is the points A, B and C; D, the median, the tines and the levels are rebuilt from them.
	/// </summary>
	[Export(InstanceKind.SingleInstance, "Chart", new[] { typeof(IPitchforkInteractionStrategy) })]
	public sealed class PitchforkInteractionStrategy : AbstractRenderingModelInteractionStrategy<IPitchforkRenderingModel, IUIThreadPitchfork>,
	                                                  IPitchforkInteractionStrategy
	{
		private readonly IDuplicateThreePointsRenderingModelService _duplicateThreePointsRenderingModelService;
		private readonly IPitchforkLevelsService _pitchforkLevelsService;
		private readonly IGetPixelCoordinatesForPitchforkService _getPixelCoordinatesForPitchforkService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly ISetPixelCoordinatesForPitchforkShapesService _setPixelCoordinatesForPitchforkShapesService;
		private readonly IPitchforkCreateRenderingModelService _pitchforkCreateRenderingModelService;
		// A fixed tap radius of 20 units, passed through the same ToPixels conversion that the
		// device-independent tap constants use.
		private readonly double _maxDotsTapDistanceInPixels = 20d.ToPixels();

		public PitchforkInteractionStrategy(IGetPixelCoordinatesForPitchforkService getPixelCoordinatesForPitchforkService,
			ISetPixelCoordinatesForPitchforkShapesService setPixelCoordinatesForPitchforkShapesService,
			IPitchforkCreateRenderingModelService pitchforkCreateRenderingModelService,
			ILineParametersFactory lineParametersFactory,
			IDuplicateThreePointsRenderingModelService duplicateThreePointsRenderingModelService,
			IPitchforkLevelsService pitchforkLevelsService)
			: base(UIThreadDrawingType.Pitchfork)
		{
			_getPixelCoordinatesForPitchforkService = getPixelCoordinatesForPitchforkService;
			_setPixelCoordinatesForPitchforkShapesService = setPixelCoordinatesForPitchforkShapesService;
			_pitchforkCreateRenderingModelService = pitchforkCreateRenderingModelService;
			_lineParametersFactory = lineParametersFactory;
			_duplicateThreePointsRenderingModelService = duplicateThreePointsRenderingModelService;
			_pitchforkLevelsService = pitchforkLevelsService;
		}

		public override IPitchforkRenderingModel CreateRenderingModel(IUIThreadPitchfork drawing, Bounds screenBounds,
			IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
		{
			return _pitchforkCreateRenderingModelService.Create(drawing, screenBounds, transformationsProvider);
		}

		public override IPitchforkRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadPitchfork newUIThreadDrawing,
			IUIThreadPitchfork originalUIThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider,
			IThreadSafeChartSymbol threadSafeSymbol)
		{
			// The shared three-point service works out the copy's pixel positions from the
			// original's points. It then calls back to build the new drawing's model at those
			// positions.
			return _duplicateThreePointsRenderingModelService.Duplicate(transformationsProvider,
				originalUIThreadDrawing.PointA, originalUIThreadDrawing.PointB, originalUIThreadDrawing.PointC,
				(a, b, c) => _pitchforkCreateRenderingModelService.Create(newUIThreadDrawing, a, b, c));
		}

		public override void UpdateRenderingModel(IPitchforkRenderingModel renderingModel, IUIThreadPitchfork uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds)
		{
			renderingModel.PitchforkType = uiThreadDrawing.PitchforkType;
			renderingModel.PitchforkFrameShape.LineParameters = _lineParametersFactory.CreateFromDrawing(uiThreadDrawing);
			// Rebuilds every level ray from the drawing's current level list, so adding or
			// removing levels takes effect here.
			_pitchforkLevelsService.UpdateRenderingModel(renderingModel, uiThreadDrawing);
			renderingModel.OpacityPercent = uiThreadDrawing.OpacityPercent;
			// All four handles take the drawing's single colour.
			renderingModel.ADotShape.Argb = uiThreadDrawing.Argb;
			renderingModel.BDotShape.Argb = uiThreadDrawing.Argb;
			renderingModel.CDotShape.Argb = uiThreadDrawing.Argb;
			renderingModel.DDotShape.Argb = uiThreadDrawing.Argb;
			renderingModel.IsLocked = uiThreadDrawing.IsLocked;
		}

		public override void UpdateDrawingPoints(IPitchforkRenderingModel renderingModel, IUIThreadPitchfork uiThreadDrawing,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Copies price and time into the existing point objects instead of replacing them, so
			// anything that holds those point references sees the new values.
			SetPoint(uiThreadDrawing.PointA, uiThreadTransformationsProvider.GetPoint(renderingModel.ADotShape.PixelCoordinates));
			SetPoint(uiThreadDrawing.PointB, uiThreadTransformationsProvider.GetPoint(renderingModel.BDotShape.PixelCoordinates));
			SetPoint(uiThreadDrawing.PointC, uiThreadTransformationsProvider.GetPoint(renderingModel.CDotShape.PixelCoordinates));
		}

		public override void MoveShape(IPitchforkRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// A model that is still being placed uses the prototype rules, where the points not
			// yet placed follow the dragged one. A finished model uses the editing rules.
			var (a, b, c) = renderingModel.PlacementState == DrawingPlacement.ThreePointsPlacementState.Finished
				? _getPixelCoordinatesForPitchforkService.CalculatePixelCoordinates(renderingModel, shape, newCenterCoordinates)
				: _getPixelCoordinatesForPitchforkService.CalculatePixelCoordinatesForPrototype(renderingModel, shape, newCenterCoordinates);
			// Any null means the shape was not recognised, and the model is left unchanged.
			if (a.HasValue && b.HasValue && c.HasValue)
			{
				_setPixelCoordinatesForPitchforkShapesService.SetPixelCoordinatesForPoints(renderingModel, a.Value, b.Value, c.Value);
			}
		}

		public override void HandleTransformationChanges(IPitchforkRenderingModel renderingModel, IUIThreadPitchfork uiThreadDrawing,
			IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds)
		{
			// Recomputes every shape from the stored points when the chart is panned or zoomed,
			// which overwrites any pixel state left from a drag.
			_setPixelCoordinatesForPitchforkShapesService.SetPixelCoordinatesForPoints(renderingModel,
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointA),
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointB),
				transformationsProvider.GetPixelCoordinates(uiThreadDrawing.PointC));
		}

		public override IShape GetTappedShape(IPitchforkRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
		{
			// The frame's bounds, padded by the tap radius, reject far-away taps before any single
			// shape is tested.
			if (!renderingModel.TapBounds.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return null;
			}
			// Dots are tested in the order A, B, C, D, so overlapping handles resolve to the
			// earlier one. For a prototype whose points all coincide, a tap picks A.
			if (renderingModel.ADotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.ADotShape;
			}
			if (renderingModel.BDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.BDotShape;
			}
			if (renderingModel.CDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.CDotShape;
			}
			if (renderingModel.DDotShape.Boundary.Contains(pixelCoordinates, _maxDotsTapDistanceInPixels))
			{
				return renderingModel.DDotShape;
			}
			// The frame's own hit test is used after every dot misses; null means the tap missed
			// the drawing.
			return renderingModel.PitchforkFrameShape.IsTapped(pixelCoordinates) ? renderingModel.PitchforkFrameShape : null;
		}

		private static void SetPoint(IPoint target, IPoint source)
		{
			target.Price = source.Price;
			target.DateTime = source.DateTime;
		}
	}
}
