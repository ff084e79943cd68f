/*
 * Builds an ellipse rendering model either from a drawing's stored A and C points or from pixel
 * positions already known, and copies the drawing's opacity and lock state onto it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	[Export(InstanceKind.Singleton, typeof(IEllipseCreateRenderingModelService))]
	public sealed class EllipseCreateRenderingModelService : IEllipseCreateRenderingModelService
	{
		private readonly IEllipseRenderingModelFactory _ellipseRenderingModelFactory;

		public EllipseCreateRenderingModelService(IEllipseRenderingModelFactory ellipseRenderingModelFactory)
		{
			_ellipseRenderingModelFactory = ellipseRenderingModelFactory;
		}

		/// <summary>
		/// A and C are converted to pixels through the transformations provider, and then the same
		/// path as Create is taken.
		/// </summary>
		public IEllipseRenderingModel CreateRenderingModel(IUIThreadEllipse uiThreadEllipse, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			return Create(uiThreadEllipse,
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadEllipse.APoint),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadEllipse.CPoint));
		}

		/// <summary>
		/// The factory builds the shapes first. The opacity is then copied onto the frame shape and
		/// the lock flag onto the model, so both start out matching the drawing.
		/// </summary>
		public IEllipseRenderingModel Create(IUIThreadEllipse uiThreadEllipse, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			var renderingModel = _ellipseRenderingModelFactory.Create(uiThreadEllipse, aPixelCoordinates, cPixelCoordinates);
			renderingModel.EllipseFrameShape.OpacityPercent = uiThreadEllipse.OpacityPercent;
			renderingModel.IsLocked = uiThreadEllipse.IsLocked;
			return renderingModel;
		}
	}
}
