/*
 * Builds the ellipse rendering model from the drawing and the pixel positions of corners A and C.
 * It creates the frame shape, which hit-tests its border through the injected tapped-in-border
 * service and draws with line parameters made from the drawing. It also creates nine dot shapes,
 * then hands the model to the set service so that every dot and the frame get their real positions
 * before the model is returned.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Drawings.Ellipse;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	/// <summary>
	/// Same handle layout as the rectangle: A and C are opposite corners of the bounding box, the
	/// edge midpoints lie on the ellipse and O is its centre.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof(IEllipseRenderingModelFactory))]
	public sealed class EllipseRenderingModelFactory : IEllipseRenderingModelFactory
	{
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly ITappedInEllipseBorderService _tappedInEllipseBorderService;
		private readonly ISetPixelCoordinatesForEllipseShapesService _setPixelCoordinatesForEllipseShapesService;

		public EllipseRenderingModelFactory(ILineParametersFactory lineParametersFactory, ITappedInEllipseBorderService tappedInEllipseBorderService,
			ISetPixelCoordinatesForEllipseShapesService setPixelCoordinatesForEllipseShapesService)
		{
			_lineParametersFactory = lineParametersFactory;
			_tappedInEllipseBorderService = tappedInEllipseBorderService;
			_setPixelCoordinatesForEllipseShapesService = setPixelCoordinatesForEllipseShapesService;
		}

		/// <summary>
		/// Passing the same point for A and C, as the placement prototype does, yields a model
		/// whose frame and dots all sit on that one point.
		/// </summary>
		public IEllipseRenderingModel Create(IUIThreadEllipse uiThreadEllipse, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			// Four of the nine dots can move only horizontally or only vertically, each with the
			// anchor kind for its axis. The other five, like the frame, move both ways.
			var model = new EllipseRenderingModel(
				uiThreadEllipse.DrawingId,
				new EllipseFrameShape(aPixelCoordinates, cPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally,
					_tappedInEllipseBorderService, _lineParametersFactory.CreateFromDrawing(uiThreadEllipse)),
				new DotShape(aPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(aPixelCoordinates, ShapeMovingInteractionKind.MoveHorizontally, AnchorKind.OnlyHorizontal),
				new DotShape(aPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(aPixelCoordinates, ShapeMovingInteractionKind.MoveVertically, AnchorKind.OnlyVertical),
				new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveHorizontally, AnchorKind.OnlyHorizontal),
				new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveVertically, AnchorKind.OnlyVertical),
				new DotShape(cPixelCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally));
			// The dots were created at A or C only; the set service derives every position.
			_setPixelCoordinatesForEllipseShapesService.SetPixelCoordinatesForPoints(model, aPixelCoordinates, cPixelCoordinates);
			return model;
		}
	}
}
