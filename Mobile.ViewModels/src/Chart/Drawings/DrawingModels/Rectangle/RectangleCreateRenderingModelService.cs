/*
 * Builds rectangle rendering models, either from a stored drawing or from two pixel corners. The
 * drawing path converts the chart points A and C to pixels and then goes through Create. Create
 * lets the factory build the shapes and then copies the drawing's opacity and lock flag onto the
 * result. Placement code calls Create directly with screen positions.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	[Export(InstanceKind.Singleton, typeof(IRectangleCreateRenderingModelService))]
	public sealed class RectangleCreateRenderingModelService : IRectangleCreateRenderingModelService
	{
		private readonly IRectangleRenderingModelFactory _rectangleRenderingModelFactory;

		public RectangleCreateRenderingModelService(IRectangleRenderingModelFactory rectangleRenderingModelFactory)
		{
			_rectangleRenderingModelFactory = rectangleRenderingModelFactory;
		}

		public IRectangleRenderingModel CreateRenderingModel(IUIThreadRectangle uiThreadRectangle, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			// Only corners A and C are stored and converted; screenBounds plays no part in
			// building the model.
			return Create(uiThreadRectangle,
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadRectangle.APoint),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadRectangle.CPoint));
		}

		public IRectangleRenderingModel Create(IUIThreadRectangle uiThreadRectangle, PixelCoordinates aPixelCoordinates,
			PixelCoordinates cPixelCoordinates)
		{
			var renderingModel = _rectangleRenderingModelFactory.Create(uiThreadRectangle, aPixelCoordinates, cPixelCoordinates);
			// These settings are copied after the factory call, so every model, including a
			// placement prototype, reflects the drawing's current opacity and lock state.
			renderingModel.RectangleFrameShape.OpacityPercent = uiThreadRectangle.OpacityPercent;
			renderingModel.IsLocked = uiThreadRectangle.IsLocked;
			return renderingModel;
		}
	}
}
