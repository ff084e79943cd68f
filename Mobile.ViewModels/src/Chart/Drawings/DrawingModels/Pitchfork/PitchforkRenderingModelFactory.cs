/*
 * Builds a pitchfork rendering model from the pixel positions of its three anchor points A, B and
 * C. Create first puts together a frame shape and four dot shapes whose derived positions are only
 * provisional. It then passes the model to the pixel coordinate service, which computes the real
 * positions and refreshes the levels. The model is complete only after that second step, so code
 * that builds pitchfork models without calling the service would show the provisional geometry.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	[Export(InstanceKind.Singleton, "Chart", typeof(IPitchforkRenderingModelFactory))]
	public sealed class PitchforkRenderingModelFactory : IPitchforkRenderingModelFactory
	{
		private readonly IIsLineTappedService _isLineTappedService;
		private readonly IIsRayTappedService _isRayTappedService;
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly ISetPixelCoordinatesForPitchforkShapesService _setPixelCoordinatesForPitchforkShapesService;

		public PitchforkRenderingModelFactory(IIsLineTappedService isLineTappedService, IIsRayTappedService isRayTappedService,
			ILineParametersFactory lineParametersFactory, ISetPixelCoordinatesForPitchforkShapesService setPixelCoordinatesForPitchforkShapesService)
		{
			_isLineTappedService = isLineTappedService;
			_isRayTappedService = isRayTappedService;
			_lineParametersFactory = lineParametersFactory;
			_setPixelCoordinatesForPitchforkShapesService = setPixelCoordinatesForPitchforkShapesService;
		}

		public IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, PixelCoordinates aPixelCoordinates,
			PixelCoordinates bPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			// Every shape of a new pitchfork gets the same kind, so each handle can be dragged
			// both vertically and horizontally.
			var kind = ShapeMovingInteractionKind.MoveVerticallyAndHorizontally;
			// The fourth dot (D) starts on C, the frame's X starts on A with an A-to-C direction,
			// and the AB line flag starts false. These are placeholders that
			// SetPixelCoordinatesForPoints overwrites before the model is returned.
			var renderingModel = new PitchforkRenderingModel(uiThreadPitchfork.DrawingId, uiThreadPitchfork.PitchforkType,
				new PitchforkFrameShape(aPixelCoordinates, bPixelCoordinates, cPixelCoordinates, aPixelCoordinates,
					new DirectionVector(aPixelCoordinates, cPixelCoordinates), false,
					_lineParametersFactory.CreateFromDrawing(uiThreadPitchfork), kind, _isLineTappedService, _isRayTappedService),
				new DotShape(aPixelCoordinates, kind),
				new DotShape(bPixelCoordinates, kind),
				new DotShape(cPixelCoordinates, kind),
				new DotShape(cPixelCoordinates, kind));
			// X, D and the median direction all follow from A, B and C.
			_setPixelCoordinatesForPitchforkShapesService.SetPixelCoordinatesForPoints(renderingModel, aPixelCoordinates, bPixelCoordinates,
				cPixelCoordinates);
			return renderingModel;
		}
	}
}
