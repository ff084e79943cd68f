/*
 * Declares two ways to build a triangle rendering model from a UI-thread triangle. One works from
 * screen bounds and a transformations provider; the other works from the A, B and C pixel
 * coordinates and is annotated as never returning null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public interface ITriangleCreateRenderingModelService
	{
		ITriangleRenderingModel CreateRenderingModel(IUIThreadTriangle uiThreadTriangle, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider);
		[NotNull] ITriangleRenderingModel Create(IUIThreadTriangle uiThreadTriangle, 
			PixelCoordinates pixelACoordinates, PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates);
	}
}
