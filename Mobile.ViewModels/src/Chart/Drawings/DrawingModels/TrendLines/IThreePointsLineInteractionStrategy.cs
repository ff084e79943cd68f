/*
 * Declares the interaction strategy for a three-point line drawing. It covers building the
 * rendering model from start and end pixels and refreshing it from line parameters and the
 * extend-to-infinity flag. It also covers hit-testing a tap, moving the tapped shape, and updating
 * the model when chart transformations change.
 */
using JetBrains.Annotations;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
	public interface IThreePointsLineInteractionStrategy
	{
		void UpdateRenderingModel(IThreePointsLineModel renderingModel, 
			bool extendToInfinity, LineParameters lineParameters);
		/// <summary>
		/// Two hit-tests take the same model and tap position; the second returns its result
		/// through a separate method, GetTappedShapeOnlyDots.
		/// </summary>
		IShape GetTappedShape(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates);
		IShape GetTappedShapeOnlyDots(IThreePointsLineModel renderingModel, PixelCoordinates pixelCoordinates);
		/// <summary>
		/// Decides from the start and end points alone, without a rendering model.
		/// </summary>
		bool IsNewDrawing(IPoint startPoint, IPoint endPoint);
		void MoveShape(IThreePointsLineModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates);
		/// <summary>
		/// Takes the start and end points together with the provider, so the model can be
		/// recomputed from the points rather than from its current pixels.
		/// </summary>
		void HandleTransformationChanges(IThreePointsLineModel renderingModel, 
			IPoint startPoint, IPoint endPoint,
			IUIThreadTransformationsProvider transformationsProvider);
		/// <summary>
		/// Per the annotations, both coordinates must be non-null and the returned model is never
		/// null.
		/// </summary>
		[NotNull] IThreePointsLineModel CreateRenderingModel([NotNull] PixelCoordinates startCoordinates,
			[NotNull] PixelCoordinates endCoordinates);
	}
}
