using Core.Container.Attributes;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	/// <summary>
	/// Turns a drag of one handle into new A and C corners. A corner handle moves its own
	/// coordinates, an edge midpoint only the coordinate across its edge, and O or the frame
	/// moves both corners by the same offset.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IGetPixelCoordinatesForRectangleService))]
	public sealed class GetPixelCoordinatesForRectangleService : IGetPixelCoordinatesForRectangleService
	{
		public (PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(IRectangleRenderingModel rectangleRenderingModel,
			IShape shape, PixelCoordinates newCoordinates)
		{
			return TwoCornersDrag.Calculate(shape, newCoordinates,
				rectangleRenderingModel.ADotShape.PixelCoordinates, rectangleRenderingModel.CDotShape.PixelCoordinates,
				rectangleRenderingModel.ADotShape, rectangleRenderingModel.A1DotShape, rectangleRenderingModel.BDotShape,
				rectangleRenderingModel.B1DotShape, rectangleRenderingModel.CDotShape, rectangleRenderingModel.C1DotShape,
				rectangleRenderingModel.DDotShape, rectangleRenderingModel.D1DotShape, rectangleRenderingModel.ODotShape,
				rectangleRenderingModel.RectangleFrameShape);
		}
	}

	/// <summary>
	/// The drag rule shared by the two-corner drawings (rectangle, ellipse, text): B = (A.X, C.Y),
	/// D = (C.X, A.Y); A1, B1, C1, D1 are the midpoints of AB, BC, CD, DA.
	/// </summary>
	internal static class TwoCornersDrag
	{
		public static (PixelCoordinates?, PixelCoordinates?) Calculate(IShape shape, PixelCoordinates newCoordinates,
			PixelCoordinates a, PixelCoordinates c, IShape aDot, IShape a1Dot, IShape bDot, IShape b1Dot, IShape cDot,
			IShape c1Dot, IShape dDot, IShape d1Dot, IShape oDot, IShape frame)
		{
			if (shape == null)
			{
				return (null, null);
			}
			if (ReferenceEquals(shape, aDot))
			{
				return (newCoordinates, c);
			}
			if (ReferenceEquals(shape, cDot))
			{
				return (a, newCoordinates);
			}
			if (ReferenceEquals(shape, bDot))
			{
				return (new PixelCoordinates(newCoordinates.X, a.Y), new PixelCoordinates(c.X, newCoordinates.Y));
			}
			if (ReferenceEquals(shape, dDot))
			{
				return (new PixelCoordinates(a.X, newCoordinates.Y), new PixelCoordinates(newCoordinates.X, c.Y));
			}
			if (ReferenceEquals(shape, a1Dot))
			{
				return (new PixelCoordinates(newCoordinates.X, a.Y), c);
			}
			if (ReferenceEquals(shape, b1Dot))
			{
				return (a, new PixelCoordinates(c.X, newCoordinates.Y));
			}
			if (ReferenceEquals(shape, c1Dot))
			{
				return (a, new PixelCoordinates(newCoordinates.X, c.Y));
			}
			if (ReferenceEquals(shape, d1Dot))
			{
				return (new PixelCoordinates(a.X, newCoordinates.Y), c);
			}
			if (ReferenceEquals(shape, oDot) || ReferenceEquals(shape, frame))
			{
				var center = shape.CenterPixelCoordinates;
				var dx = newCoordinates.X - center.X;
				var dy = newCoordinates.Y - center.Y;
				return (new PixelCoordinates(a.X + dx, a.Y + dy), new PixelCoordinates(c.X + dx, c.Y + dy));
			}
			return (null, null);
		}
	}
}
