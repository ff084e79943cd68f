/*
 * Writes one set of corner positions into both the dots and the frame so that they stay identical.
 * The moves and reprojections in TriangleInteractionStrategy go through this method.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	[Export(InstanceKind.Singleton, typeof(ISetPixelCoordinatesForTriangleShapesService))]
	public sealed class SetPixelCoordinatesForTriangleShapesService : ISetPixelCoordinatesForTriangleShapesService
	{
		public void SetPixelCoordinatesForPoints(ITriangleRenderingModel triangleRenderingModel, PixelCoordinates pixelACoordinates,
			PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates)
		{
			triangleRenderingModel.DotAShape.PixelCoordinates = pixelACoordinates;
			triangleRenderingModel.DotBShape.PixelCoordinates = pixelBCoordinates;
			triangleRenderingModel.DotCShape.PixelCoordinates = pixelCCoordinates;
			// The frame takes the same three points, so its outline matches the dots.
			triangleRenderingModel.TriangleFrameShape.PixelACoordinates = pixelACoordinates;
			triangleRenderingModel.TriangleFrameShape.PixelBCoordinates = pixelBCoordinates;
			triangleRenderingModel.TriangleFrameShape.PixelCCoordinates = pixelCCoordinates;
		}
	}
}
