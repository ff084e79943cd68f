/*
 * Builds a complete pitchfork rendering model, either from the drawing's stored points or from
 * pixel positions the caller gives. The factory builds the shapes first, and then the levels
 * service adds level rays that depend on the frame and on points C and D. Opacity and lock state
 * are copied last.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	[Export(InstanceKind.Singleton, typeof(IPitchforkCreateRenderingModelService))]
	public sealed class PitchforkCreateRenderingModelService : IPitchforkCreateRenderingModelService
	{
		private readonly IPitchforkRenderingModelFactory _pitchforkRenderingModelFactory;
		private readonly IPitchforkLevelsService _pitchforkLevelsService;

		public PitchforkCreateRenderingModelService(IPitchforkRenderingModelFactory pitchforkRenderingModelFactory,
			IPitchforkLevelsService pitchforkLevelsService)
		{
			_pitchforkRenderingModelFactory = pitchforkRenderingModelFactory;
			_pitchforkLevelsService = pitchforkLevelsService;
		}

		/// <summary>
		/// Converts the stored points A, B and C to pixels with the current transformations, then
		/// delegates to the pixel overload.
		/// </summary>
		public IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider)
		{
			return Create(uiThreadPitchfork,
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadPitchfork.PointA),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadPitchfork.PointB),
				uiThreadTransformationsProvider.GetPixelCoordinates(uiThreadPitchfork.PointC));
		}

		/// <summary>
		/// Used directly for prototypes and duplicates, whose pixel positions do not come from the
		/// drawing's stored points.
		/// </summary>
		public IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, PixelCoordinates aPixelCoordinates,
			PixelCoordinates bPixelCoordinates, PixelCoordinates cPixelCoordinates)
		{
			var renderingModel = _pitchforkRenderingModelFactory.Create(uiThreadPitchfork, aPixelCoordinates, bPixelCoordinates, cPixelCoordinates);
			// Must come after the factory call because the level rays are placed from the frame
			// and from the dots that the factory just built.
			_pitchforkLevelsService.UpdateRenderingModel(renderingModel, uiThreadPitchfork);
			renderingModel.OpacityPercent = uiThreadPitchfork.OpacityPercent;
			renderingModel.IsLocked = uiThreadPitchfork.IsLocked;
			return renderingModel;
		}
	}
}
