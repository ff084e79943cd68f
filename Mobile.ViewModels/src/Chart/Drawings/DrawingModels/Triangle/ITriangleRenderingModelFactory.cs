/*
 * Declares a factory that builds a triangle rendering model from a UI-thread triangle and the A, B
 * and C pixel coordinates. The result is annotated as never null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public interface ITriangleRenderingModelFactory
	{
		[NotNull] ITriangleRenderingModel Create(IUIThreadTriangle uiThreadTriangle, PixelCoordinates pixelACoordinates, 
			PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates);
	}
}
