/*
 * Works out the effect of dragging one of the ellipse's shapes. It passes the shape, the target
 * position, the current A and C positions and all ten shapes to TwoCornersDrag.Calculate, the
 * routine from the rectangle namespace, and returns its pair of optional coordinates unchanged.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
	[Export(InstanceKind.Singleton, typeof(IGetPixelCoordinatesForEllipseService))]
	public sealed class GetPixelCoordinatesForEllipseService : IGetPixelCoordinatesForEllipseService
	{
		/// <summary>
		/// A and C are read from the dots, so the dots must still hold the positions from before
		/// this drag.
		/// </summary>
		public ValueTuple<PixelCoordinates?, PixelCoordinates?> CalculatePixelCoordinates(IEllipseRenderingModel ellipseRenderingModel,
			IShape shape, PixelCoordinates newCoordinates)
		{
			return TwoCornersDrag.Calculate(shape, newCoordinates,
				ellipseRenderingModel.ADotShape.PixelCoordinates, ellipseRenderingModel.CDotShape.PixelCoordinates,
				ellipseRenderingModel.ADotShape, ellipseRenderingModel.A1DotShape, ellipseRenderingModel.BDotShape,
				ellipseRenderingModel.B1DotShape, ellipseRenderingModel.CDotShape, ellipseRenderingModel.C1DotShape,
				ellipseRenderingModel.DDotShape, ellipseRenderingModel.D1DotShape, ellipseRenderingModel.ODotShape,
				ellipseRenderingModel.EllipseFrameShape);
		}
	}
}
