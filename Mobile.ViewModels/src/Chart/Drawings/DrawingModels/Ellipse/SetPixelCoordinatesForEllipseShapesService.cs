/*
 * Sets every handle of an ellipse from its two opposite corners A and C. The other two corners,
 * the four edge midpoints and the centre O are all derived, and the frame receives only A and C.
 */
using Core.Container.Attributes;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	[Export(InstanceKind.Singleton, typeof(ISetPixelCoordinatesForEllipseShapesService))]
	public sealed class SetPixelCoordinatesForEllipseShapesService : ISetPixelCoordinatesForEllipseShapesService
	{
		public void SetPixelCoordinatesForPoints(IEllipseRenderingModel ellipseRenderingModel, PixelCoordinates aPixelCoordinates,
			PixelCoordinates cPixelCoordinates)
		{
			// B and D swap coordinates between A and C. With A at (10, 20) and C at (50, 80), B is
			// (10, 80) and D is (50, 20).
			var bPixelCoordinates = new PixelCoordinates(aPixelCoordinates.X, cPixelCoordinates.Y);
			var dPixelCoordinates = new PixelCoordinates(cPixelCoordinates.X, aPixelCoordinates.Y);
			ellipseRenderingModel.ADotShape.PixelCoordinates = aPixelCoordinates;
			// The midpoints in the same example are A1 (10, 50), B1 (30, 80), C1 (50, 50), D1 (30,
			// 20) and O (30, 50).
			ellipseRenderingModel.A1DotShape.PixelCoordinates = (aPixelCoordinates + bPixelCoordinates) / 2;
			ellipseRenderingModel.BDotShape.PixelCoordinates = bPixelCoordinates;
			ellipseRenderingModel.B1DotShape.PixelCoordinates = (bPixelCoordinates + cPixelCoordinates) / 2;
			ellipseRenderingModel.CDotShape.PixelCoordinates = cPixelCoordinates;
			ellipseRenderingModel.C1DotShape.PixelCoordinates = (cPixelCoordinates + dPixelCoordinates) / 2;
			ellipseRenderingModel.DDotShape.PixelCoordinates = dPixelCoordinates;
			ellipseRenderingModel.D1DotShape.PixelCoordinates = (dPixelCoordinates + aPixelCoordinates) / 2;
			ellipseRenderingModel.ODotShape.PixelCoordinates = (aPixelCoordinates + cPixelCoordinates) / 2;
			ellipseRenderingModel.EllipseFrameShape.APixelCoordinates = aPixelCoordinates;
			ellipseRenderingModel.EllipseFrameShape.CPixelCoordinates = cPixelCoordinates;
		}
	}
}
