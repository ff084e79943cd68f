/*
 * Builds the on-screen model of a triangle drawing from three pixel points that the caller has
 * already computed. The model is a frame through A, B and C that can be tapped and dragged in any
 * direction, plus one dot handle on each corner. The frame's style comes from the drawing's line
 * parameters, and the model carries the drawing's id.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Panels.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	/// <summary>
	/// Holds only the two injected services and no per-drawing state, so one shared instance can
	/// serve every triangle.
	/// </summary>
	[Export(InstanceKind.Singleton, "Chart", typeof(ITriangleRenderingModelFactory))]
	public sealed class TriangleRenderingModelFactory : ITriangleRenderingModelFactory
	{
		private readonly ILineParametersFactory _lineParametersFactory;
		private readonly IIsLineTappedService _isLineTappedService;

		public TriangleRenderingModelFactory(ILineParametersFactory lineParametersFactory, IIsLineTappedService isLineTappedService)
		{
			_lineParametersFactory = lineParametersFactory;
			_isLineTappedService = isLineTappedService;
		}

		public ITriangleRenderingModel Create(IUIThreadTriangle uiThreadTriangle, PixelCoordinates pixelACoordinates,
			PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates)
		{
			// The same A, B and C values feed both the frame and the three dots, so the handles
			// start exactly on the frame's corners, in the order A, B, C.
			return new TriangleRenderingModel(uiThreadTriangle.DrawingId,
				new TriangleFrameShape(pixelACoordinates, pixelBCoordinates, pixelCCoordinates,
					ShapeMovingInteractionKind.MoveVerticallyAndHorizontally, _isLineTappedService,
					_lineParametersFactory.CreateFromDrawing(uiThreadTriangle)),
				new DotShape(pixelACoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(pixelBCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally),
				new DotShape(pixelCCoordinates, ShapeMovingInteractionKind.MoveVerticallyAndHorizontally));
		}
	}
}
