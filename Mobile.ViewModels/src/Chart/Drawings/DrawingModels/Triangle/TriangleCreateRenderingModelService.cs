/*
 * Builds a triangle rendering model from a drawing, either by converting the drawing's points to
 * pixels or from pixel positions the caller gives. Both paths end in Create, which lets the
 * factory build the shapes and then copies opacity and lock state from the drawing.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	[Export(InstanceKind.Singleton, typeof(ITriangleCreateRenderingModelService))]
	public sealed class TriangleCreateRenderingModelService : ITriangleCreateRenderingModelService
	{
		private readonly ITriangleRenderingModelFactory _triangleRenderingModelFactory;

		public TriangleCreateRenderingModelService(ITriangleRenderingModelFactory triangleRenderingModelFactory)
		{
			_triangleRenderingModelFactory = triangleRenderingModelFactory;
		}

		public ITriangleRenderingModel CreateRenderingModel(IUIThreadTriangle uiThreadTriangle, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Each stored corner point is converted to pixels with the current transformation
			// before the model is built.
			return Create(uiThreadTriangle,
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadTriangle.PointA),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadTriangle.PointB),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadTriangle.PointC));
		}

		public ITriangleRenderingModel Create(IUIThreadTriangle uiThreadTriangle, PixelCoordinates pixelACoordinates,
			PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates)
		{
			var renderingModel = _triangleRenderingModelFactory.Create(uiThreadTriangle, pixelACoordinates, pixelBCoordinates, pixelCCoordinates);
			// These are set after the factory runs, so a model built by either path carries the
			// drawing's opacity and lock.
			renderingModel.TriangleFrameShape.OpacityPercent = uiThreadTriangle.OpacityPercent;
			renderingModel.IsLocked = uiThreadTriangle.IsLocked;
			return renderingModel;
		}
	}
}
